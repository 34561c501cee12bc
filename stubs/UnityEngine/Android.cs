// Stand-in for the Unity engine (UnityEngine): AndroidJavaObject/AndroidJavaClass, answering the phone-side Java methods the game calls.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The phone's Java side: device facts come from this machine, files are copied for real, and
    /// the SDK's answers go back as messages to the GameObject named by
    /// setAndroidCallbackUnityObjectName, as UnitySendMessage does. Unknown methods are logged and
    /// return the default.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Features this stand-in answers for, sent as name/"true" pairs joined by (char)1.</summary>
        private const string SupportedFunctions = "showPlatformExitDialog\x01true\x01switchUser\x01true\x01logout\x01true";

        private static string s_callbackObject;
        private static bool s_copying;
        private static long s_copiedFiles;

        protected readonly string m_className;

        public AndroidJavaObject(string className) { m_className = className; }

        /// <summary>
        /// The body is empty here, while Unity's Dispose releases the JNI reference to the Java
        /// object.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Every call, whatever the class or object, is answered by Answer's fixed table keyed only
        /// on the method name; Unity calls the named Java method on the wrapped object through JNI.
        /// </summary>
        public void Call(string methodName, params object[] args) { Answer(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            object r = Answer(methodName, args);
            return r is T t ? t : default(T);
        }

        /// <summary>Only the UnityPlayer's currentActivity is a known static field.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            }
            // A static field this stub does not know is logged and gives default(T); Unity throws
            // when the Java field does not exist.
            Debug.Log("AndroidJavaObject: no static field " + m_className + "." + fieldName);
            return default(T);
        }

        private static object Answer(string method, object[] args)
        {
            switch (method)
            {
                case "setAndroidCallbackUnityObjectName": s_callbackObject = (string)args[0]; return null;
                case "initSupportFuncCallBackUnity": Send("FnSdkInitSupprotFunction", SupportedFunctions); return null;
                case "IsInitFNSuccess": return true;
                case "SupportSwitchUser": return true;
                case "SurportFunc": return ("\x01" + SupportedFunctions).Contains("\x01" + (string)args[0] + "\x01true");
                case "FNSDKLogin": Send("LoginComplete", LoginPayload()); return null;
                case "FNSDKSwitchUser": Send("SwitchUserComplete", LoginPayload()); return null;
                case "GetNetType": return "wifi";
                case "GetRawPlatformId": case "GetChannelId": return "1";
                case "GetDeviceId": return SystemInfo.deviceUniqueIdentifier;
                case "GetModelName": return SystemInfo.deviceModel;
                case "getSDCardFreeSize": return new DriveInfo(Path.GetFullPath(Application.persistentDataPath)).AvailableFreeSpace >> 20;
                case "copyFile": CopyFromPackage((string)args[0], (string)args[1]); return null;
                case "getCurrentCount": return s_copiedFiles;
                case "isCopying": return s_copying;
                case "LogToLogCat": Debug.Log("logcat: " + args[0]); return null;
                case "CheckAndUpdateVersion": Debug.Log("CheckAndUpdateVersion: the installed app is the newest"); return null;
                case "ShowExitDialog": case "ReleaseSDKAndExitApp": Application.Quit(); return null;
                case "Pay": Debug.Log("Pay: " + args[0] + " for " + args[2] + " not paid"); return null;
                // An unknown method is logged and gives null, so Call<T> returns default(T); Unity
                // throws an AndroidJavaException when the Java method does not exist.
                default: Debug.Log("AndroidJavaObject: no answer for " + method); return null;
            }
        }

        /// <summary>uid, user name and a fresh session ticket, joined by (char)1.</summary>
        private static string LoginPayload()
        {
            return SystemInfo.deviceUniqueIdentifier + "\x01" + Environment.UserName + "\x01" + Guid.NewGuid().ToString("N");
        }

        private static void Send(string method, string arg)
        {
            GameObject target = s_callbackObject == null ? null : GameObject.Find(s_callbackObject);
            if (target == null)
            {
                Debug.LogWarning("AndroidJavaObject: no GameObject '" + s_callbackObject + "' for " + method);
                return;
            }
            target.SendMessage(method, arg, SendMessageOptions.RequireReceiver);
        }

        /// <summary>Copies a folder (or file) of the app package, i.e. StreamingAssets, counting the files copied.</summary>
        private static void CopyFromPackage(string src, string dest)
        {
            s_copying = true;
            s_copiedFiles = 0;
            try
            {
                string from = Path.Combine(Application.streamingAssetsPath, src);
                if (File.Exists(from))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dest)));
                    File.Copy(from, dest, true);
                    s_copiedFiles = 1;
                    return;
                }
                foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    string to = Path.Combine(dest, Path.GetRelativePath(from, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(file, to, true);
                    s_copiedFiles++;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("copyFile " + src + " -> " + dest + ": " + e.Message);
            }
            finally
            {
                s_copying = false;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
