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
    public class TextAsset : Object { }
    public class AssetBundle : Object { }
    public class AsyncOperation { }
    public class WWW : IDisposable { public void Dispose() { } }
    public class Coroutine { }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public static class Debug { }
    public static class Time { }
    public static class Application { }
    public static class Resources { }
    public static class PlayerPrefs { }
    public static class StackTraceUtility { }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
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

}
