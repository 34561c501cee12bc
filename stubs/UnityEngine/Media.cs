// Stand-in for the Unity engine (UnityEngine): rendering, audio, physics, animation and device classes as plain objects.
using System;

namespace UnityEngine
{
    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Shader : Object { }
    public class Mesh : Object { }
    public class Sprite : Object { }
    public class Renderer : Component { }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }
    public class ParticleEmitter : Component { }
    public class ParticleAnimator : Component { }
    public class ParticleSystem : Component { }
    public class Animator : Behaviour { }
    public class Animation : Behaviour { }
    public class AnimationClip : Object { }
    public class AnimationState : TrackedReference { }
    public class TrackedReference { }
    public class AudioSource : Behaviour { }
    public class AudioClip : Object { }
    public class AudioListener : Behaviour { }
    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class CharacterController : Collider { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class Rigidbody : Component { }
    public class Camera : Behaviour { }
    public class Light : Behaviour { }
    public class Ping { }
    public class GUIStyle { }
    public class AndroidJavaObject : IDisposable { public void Dispose() { } }
    public class AndroidJavaClass : AndroidJavaObject { }
    public static class Physics { }
    public static class Physics2D { }
    public static class QualitySettings { }
    public static class RenderSettings { }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum AnimationBlendMode { Blend, Additive }
    public enum QueueMode { CompleteOthers, PlayNow = 2 }
    public enum PlayMode { StopSameLayer, StopAll = 4 }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum FilterMode { Point, Bilinear, Trilinear }

    namespace Experimental.Director
    {
        public struct DirectorPlayer { }
    }
}
