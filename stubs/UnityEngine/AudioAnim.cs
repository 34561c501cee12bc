// Stand-in for the Unity engine (UnityEngine): audio, animation and particle components as plain objects; nothing is heard or shown.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>Sound data: its length follows from the sample count and the frequency.</summary>
    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        private float[] m_data;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[lengthSamples * channels] };
        }

        /// <summary>A placeholder clip from a text asset holding its length in seconds (e.g. "2.5"); 0 s when it holds none.</summary>
        internal static AudioClip FromText(string name, string seconds)
        {
            float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float length);
            return Create(name, (int)(length * 1000), 1, 1000, false, false);
        }

        /// <summary>Copies the interleaved samples in from offsetSamples on; false when they do not fit.</summary>
        public bool SetData(float[] data, int offsetSamples)
        {
            int at = offsetSamples * channels;
            if (data == null || at < 0 || at + data.Length > m_data.Length) return false;
            data.CopyTo(m_data, at);
            return true;
        }
    }

    /// <summary>
    /// Plays a clip silently: time advances with Time.deltaTime times pitch while playing, and a
    /// clip that is not looped stops at its end.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private AudioClip m_clip;
        private bool m_playing;
        private bool m_paused;
        private float m_delay;

        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time { get; set; }
        public bool isPlaying => m_playing && m_clip != null;

        /// <summary>Changing the clip stops the one playing.</summary>
        public AudioClip clip
        {
            get { return m_clip; }
            set
            {
                if (value != m_clip) Stop();
                m_clip = value;
            }
        }

        /// <summary>Resumes after Pause; otherwise starts from the beginning.</summary>
        public void Play()
        {
            if (!m_paused) time = 0f;
            m_playing = true;
            m_paused = false;
            m_delay = 0f;
        }

        public void PlayDelayed(float delay)
        {
            Play();
            m_delay = delay;
        }

        public void Stop()
        {
            m_playing = m_paused = false;
            time = 0f;
        }

        public void Pause()
        {
            if (!m_playing) return;
            m_playing = false;
            m_paused = true;
        }

        private void Update()
        {
            if (!isPlaying) return;
            float dt = Time.deltaTime;
            if (m_delay > 0f)
            {
                float wait = System.Math.Min(m_delay, dt);
                m_delay -= wait;
                dt -= wait;
            }
            time += dt * pitch;
            float length = m_clip.length;
            if (time >= length)
            {
                if (loop && length > 0f) time %= length;
                else Stop();
            }
        }

        private void OnDisable() { Stop(); }
    }

    public class AudioListener : Behaviour { }

    /// <summary>Keeps the state last played and the parameters set; there is no state machine to run.</summary>
    public class Animator : Experimental.Director.DirectorPlayer
    {
        private readonly Dictionary<string, int> m_params = new Dictionary<string, int>();
        private string m_state;

        public float speed { get; set; } = 1f;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { m_state = stateName; }
        public void SetInteger(string name, int value) { m_params[name] = value; }
        public int GetInteger(string name) { return m_params.TryGetValue(name, out int v) ? v : 0; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_state); }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_name;

        public AnimatorStateInfo(string name) { m_name = name; }

        public bool IsName(string name) => m_name == name;
    }

    public class Animation : Behaviour { }
    public class AnimationClip : Object { }
    public class TrackedReference { }
    public class AnimationState : TrackedReference { }
    public class ParticleEmitter : Component { }
    public class ParticleAnimator : Component { }
    public class ParticleSystem : Component { }

    public enum AnimationBlendMode { Blend, Additive }
    public enum QueueMode { CompleteOthers, PlayNow = 2 }
    public enum PlayMode { StopSameLayer, StopAll = 4 }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    namespace Experimental.Director
    {
        public class DirectorPlayer : Behaviour { }
    }
}
