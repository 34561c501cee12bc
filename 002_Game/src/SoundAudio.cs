/*
 * Plays one sound effect or voice clip and is pooled by SoundManager, which hands it out from
 * GetSoundAudio. PlaySound and PlayVoice build a URL and SoundPlay loads it through
 * SoundManager.LoadSound, starting playback only in the load callback. Update notices when a
 * non-looping clip has finished and either releases the object or just stops it. The flags carry
 * the state across the async load, so a release or pause made before loading finishes is honored.
 */
using Engine;
using System;
using UnityEngine;


public class SoundAudio : MonoBehaviour
{
    public AudioSource soundSource = null;
    /// <summary>
    /// When true, a finished sound returns itself to SoundManager's pool; when false it only stops
    /// and keeps its state.
    /// </summary>
    public bool autoRelease = true;
    private bool m_isStop = false;
    private bool m_isStart = false;
    private bool m_isPlaying = false;
    private bool m_isPause = false;
    /// <summary>
    /// Set by Release so a load that completes afterwards does not assign or play the clip.
    /// </summary>
    private bool m_isRelease = false;

    private GameObject m_parent;

    private String soundURL;
    private float soundVolume;
    private bool loop;
    private float delayed;
    private float speed=1.0f;

    void Awake()
    {
        soundSource = this.gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        // m_isPlaying is set only in the load callback, so a sound still loading is never treated
        // as finished.
        if (m_isPlaying == true && m_isPause == false && this.m_isStart && soundSource.loop == false && soundSource.isPlaying == false)
        {
			m_isPlaying = false;
            if (this.autoRelease == true)
            {
                this.Release();
            }
            else
            {
                this.Stop();
            }
        }
    }

    public bool isPlaying()
    {
        return m_isPlaying;
    }

    /// <summary>
    /// 播放音效.
    /// 一般来讲音效不需要循环，循环参数可设置为false.
    /// </summary>
    /// <param name="soundName">音效的文件名.</param>
    /// <param name="loop">播放的时候是否循环.</param>
    public void PlaySound(String soundName, float soundVolume, bool loop =false, float delayed = 0,float speed=1.0f)
    {
        // Sound effects resolve their path with the same URL builder as music; voices use
        // GetVoice.
        SoundPlay(URLConst.GetMusic(soundName), soundVolume, loop, delayed, speed);
    }
    /// <summary>
    /// 播放音效.
    /// 一般来讲音效不需要循环，循环参数可设置为false.
    /// </summary>
    /// <param name="soundName">语音文件名.</param>
    /// <param name="loop">播放的时候是否循环.</param>
    public void PlayVoice(String soundName, float soundVolume, bool loop = false,float speed=1.0f)
    {
        SoundPlay(URLConst.GetVoice(soundName), soundVolume, loop, 0f, speed);
    }

    private void SoundPlay(String url, float soundVolume, bool loop =false, float delayed = 0,float speed=1.0f)
    {
        soundURL = url;
        this.soundVolume = soundVolume;
        this.loop = loop;
        this.delayed = delayed;
        this.speed = speed;
        
        m_isStop = false;
        m_isStart = true;
        m_isRelease = false;

        soundSource.loop = loop;
        // Cleared so the previous clip cannot play while the new one loads.
        soundSource.clip = null;
        SoundManager.Instance.LoadSound(soundURL,(res)=> 
        {
            if (m_isRelease)
            {
                return;
            }
            soundSource.volume = soundVolume;
            soundSource.clip = res.AudioClip;          
            // Example: a speed of 5 is played at pitch 3; the Speed setter applies its value
            // without this clamp.
            soundSource.pitch = Mathf.Clamp(speed,0f,3f);
            // While paused, the clip is set but not played; Resume plays it later.
            if (m_isPause == false)
            {
                // DestorySound disables the source when it goes back to the pool, so it is enabled
                // again here.
                if (soundSource.enabled == false)
                {
                    soundSource.enabled = true;
                }
                soundSource.PlayDelayed(delayed);
            }
            m_isPlaying = true;
            return;
        });

    }

    /// <summary>
    /// 停止音效.
    /// </summary>
    public void Stop()
    {
        soundSource.Stop();
        soundSource.clip = null;
        m_isPlaying = false;
        m_isStop = true;
        m_isStart = false;
        m_isPause = false;
    }

    public void Release()
    {
        // Set before Stop so any pending load callback returns early instead of restarting
        // playback.
        m_isRelease = true;
        this.Stop();
        // ReleaseSound drops this sound's reference to the resource, and DestorySound moves this
        // object from SoundManager's in-use list into its pool.
        SoundManager.Instance.ReleaseSound(soundURL);
        SoundManager.Instance.DestorySound(this);
    }

    public float Speed
    {
        get
        {
            return this.speed;
        }
        set
        {
            this.speed = value;
            if (this.GetComponent<AudioSource>()!=null)
            {
                this.GetComponent<AudioSource>().pitch = value;
            }
        }
    }

    public void Pause()
    {
        m_isPause = true;
        soundSource.Pause();
    }

    public void Resume()
    {
        m_isPause = false;
        // If the clip has not loaded yet, only the pause flag changes, and the load callback then
        // starts playback because m_isPause is false.
        if (soundSource.clip != null)
        {
            m_isStart = true;
            soundSource.Play();
        }
    }

}
