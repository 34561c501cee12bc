// Stand-in for the Unity engine (UnityEngine): screen, input and system information of a headless run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>No display: the baseline phone density.</summary>
        public static float dpi => 160f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>
    /// No device input: keys are pressed and released by a caller (a test) through
    /// SetKey; as input is sampled at a frame's start, GetKeyDown/GetKeyUp are true during the
    /// frame after the one the change was made in.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_changedFrame = new Dictionary<KeyCode, int>();

        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;

        public static void SetKey(KeyCode key, bool down)
        {
            if (down ? s_held.Add(key) : s_held.Remove(key))
            {
                s_changedFrame[key] = Time.frameCount;
            }
        }

        private static bool ChangedNow(KeyCode key) => s_changedFrame.TryGetValue(key, out int f) && f + 1 == Time.frameCount;

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_held.Contains(key) && ChangedNow(key);
        public static bool GetKeyUp(KeyCode key) => !s_held.Contains(key) && ChangedNow(key);
    }

    /// <summary>Facts about the machine the run is on.</summary>
    public static class SystemInfo
    {
        private static string s_id;

        /// <summary>The machine id where the system keeps one, else the host name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_id == null)
                {
                    string file = "/etc/machine-id";
                    s_id = File.Exists(file) ? File.ReadAllText(file).Trim()
                        : Environment.MachineName;
                }
                return s_id;
            }
        }

        public static string deviceModel => RuntimeInformation.OSArchitecture + " " + Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;

        /// <summary>Memory in megabytes.</summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    /// <summary>An echo request to an address; time is the round trip in milliseconds, -1 when it failed.</summary>
    public sealed class Ping
    {
        public Ping(string address)
        {
            new System.Net.NetworkInformation.Ping().SendPingAsync(address, 4000).ContinueWith(t =>
            {
                time = t.IsCompletedSuccessfully && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)t.Result.RoundtripTime : -1;
                isDone = true;
            });
        }

        public bool isDone { get; private set; }
        public int time { get; private set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public enum Space { World = 0, Self = 1 }
}
