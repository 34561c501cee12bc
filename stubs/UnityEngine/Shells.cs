// Stand-in for the Unity engine (UnityEngine): type shells, filled in by the files beside this one.
using System;

namespace UnityEngine
{
    public class Object { }
    public class Component : Object { }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public sealed class GameObject : Object { }
    public class Transform : Component { }
    public class RectTransform : Transform { }
    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class TextAsset : Object { }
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
    public class AssetBundle : Object { }
    public class AsyncOperation { }
    public class WWW : IDisposable { public void Dispose() { } }
    public class Ping { }
    public class GUIStyle { }
    public class AndroidJavaObject : IDisposable { public void Dispose() { } }
    public class AndroidJavaClass : AndroidJavaObject { }
    public class Coroutine { }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public static class Debug { }
    public static class Time { }
    public static class Application { }
    public static class Screen { }
    public static class Input { }
    public static class Resources { }
    public static class PlayerPrefs { }
    public static class Physics { }
    public static class Physics2D { }
    public static class QualitySettings { }
    public static class RenderSettings { }
    public static class SystemInfo { }
    public static class StackTraceUtility { }
    public static class SleepTimeout { }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum KeyCode { None = 0, Escape = 27 }
    public enum Space { World = 0, Self = 1 }
    public enum AnimationBlendMode { Blend, Additive }
    public enum QueueMode { CompleteOthers, PlayNow = 2 }
    public enum PlayMode { StopSameLayer, StopAll = 4 }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public abstract class PropertyAttribute : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string name) { } }
    public sealed class Tooltip : Attribute { public Tooltip(string t) { } }
    public sealed class Range : Attribute { public Range(float min, float max) { } }
    public sealed class Header : Attribute { public Header(string h) { } }

    namespace Events
    {
        public delegate void UnityAction();
    }

    namespace Experimental.Director
    {
        public struct DirectorPlayer { }
    }
}
