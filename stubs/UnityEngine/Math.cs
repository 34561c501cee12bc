// Stand-in for the Unity engine (UnityEngine): math structs.
namespace UnityEngine
{
    public struct Vector2 { public float x, y; }
    public struct Vector3 { public float x, y, z; }
    public struct Vector4 { public float x, y, z, w; }
    public struct Quaternion { public float x, y, z, w; }
    public struct Color { public float r, g, b, a; }
    public struct Color32 { public byte r, g, b, a; }
    public struct Rect { }
    public struct Bounds { }
    public struct Matrix4x4 { }
    public struct Resolution { }
    public static class Mathf { }
    public static class Random { }
}
