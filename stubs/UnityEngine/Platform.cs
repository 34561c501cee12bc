// Stand-in for the Unity engine (UnityEngine): screen, input and system information of a headless run.
namespace UnityEngine
{
    public static class Screen { }
    public static class Input { }
    public static class SystemInfo { }
    public static class SleepTimeout { }
    public enum KeyCode { None = 0, Escape = 27 }
    public enum Space { World = 0, Self = 1 }
}
