/*
 * Measures frame rate over windows of about one second of real time. While GameSettings.show_fps
 * is set, it draws frame time, fps, allocated memory and the last ping in a box near the bottom
 * left of the screen. Update counts frames only while GameSettings.calculate_fps is set, and OnGUI
 * reads the results and colors the text by fps. The component is kept across scene loads.
 */
using UnityEngine;

    public class FPS : MonoBehaviour
    {
        private float updateInterval = 1.0F;
        private float lastInterval;
        private int frames;

        /// <summary>
        /// This field is static so other code can read the latest value. It stays 0 until the first
        /// window completes.
        /// </summary>
        public static float fps;

        private float ms;
        private Ping ping;
        private float pingTime;

        Rect m_rcPos;
        GUIStyle m_kStyle;

        void Start()
        {
            // The box is placed once, 30 pixels above the bottom edge, so a later screen resize
            // does not move it.
            m_rcPos = new Rect(0, Screen.height - 30, 374, 32);
            m_kStyle = new GUIStyle();
            m_kStyle.fontSize = 24;
            m_kStyle.normal.background = null; 
            lastInterval = Time.realtimeSinceStartup;
            frames = 0;

            Object.DontDestroyOnLoad(this);
        }

        void CalculateFPS()
        {
            ++frames;

            float timeNow = Time.realtimeSinceStartup;
            if (timeNow >= lastInterval + updateInterval)
            {
                // For example, 57 frames over 1.02 s gives about 55.9 fps, which becomes about
                // 17.9 ms below.
                fps = frames / (timeNow - lastInterval);
                // Mathf.Max keeps the division finite when fps is 0.
                ms = 1000f / Mathf.Max(fps, 0.00001f);

                frames = 0;
                lastInterval = timeNow;
            }
        }

        void Update()
        {
            if (GameSettings.calculate_fps)
                CalculateFPS();
        }

        void OnGUI()
        {
            if (GameSettings.show_fps)
            {
                // Text is red below 15 fps, yellow from 15 to under 25, and green otherwise.
                if (fps < 15)
                {
                    m_kStyle.normal.textColor = Color.red;
                }
                else if (fps < 25)
                {
                    m_kStyle.normal.textColor = Color.yellow;
                }
                else
                {
                    m_kStyle.normal.textColor = Color.green;
                }

                if (ping != null && ping.isDone)
                {
                    pingTime = ping.time;
                    ping = null;
                }
                // Allocated bytes are divided by 1024 * 1024, so the result is truncated to whole
                // megabytes.
                uint Mb = Profiler.GetTotalAllocatedMemory() / (1024 * 1024);

                GUI.backgroundColor = Color.black;
                GUI.Box(m_rcPos, "");
                GUI.Label(m_rcPos, ms.ToString("f1") + "ms " + fps.ToString("f2") + "fps " + Mb + "MB ping " + pingTime + "ms" ,m_kStyle);
            }
        }
    }
