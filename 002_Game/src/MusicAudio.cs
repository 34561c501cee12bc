/*
 * Plays one music track on an AudioSource it adds in Awake, and crossfades between tracks with
 * TweenVolume. PlayMusic records the request and hands the loaded Resource to OnMusicDownLoaded,
 * waiting a frame at a time if it is still loading. If a track is already playing, it fades that
 * track to zero first; the tween then calls FadeInStart by name, which swaps the clip, releases
 * the previous track's resource through SoundManager and fades up to m_musicVolume. StopMusic
 * fades out and StopMusicAudio releases and clears the track, which lets the same name be played
 * again.
 */
using UnityEngine;
using Engine;
using System.Collections;

public class MusicAudio : MonoBehaviour
{
    public float fadeInTime = 1f;                        //淡入或淡出时间
    /// <summary>
    /// Target volume that fade-ins reach; FadeInVolume and the musicVolume setter both overwrite
    /// it.
    /// </summary>
    private float m_musicVolume = 0.4f;                    //播放音量大小 0-1

    private string m_musicName;                             //播放音乐的文件名.
    /// <summary>
    /// Set when switching tracks and released in FadeInStart, so the old resource stays referenced
    /// until the new track has started.
    /// </summary>
    private string m_lastMusicUrl;                          //上一个播放背景音乐的URL
    private bool m_musicLoop;                              //是否循环播放背景音乐
    private bool m_fadeInOut;                               //是否启用淡入淡出效果

    private AudioSource m_Audio;                           /* 背景音乐音效管理器 */
    private AudioClip m_musicClip;                          //播放音乐剪辑
   

    private bool m_pause = false;                           //音乐播放管理是否暂停

    //追加回调，因为有些场景需要在播放音乐前处理一些逻辑
    public delegate void ON_MUSIC_BEING();
    /// <summary>
    /// Called right after Play in FadeInStart; SoundManager uses it to set the playback time of the
    /// new clip.
    /// </summary>
    private ON_MUSIC_BEING OnMusicBegin;
   
    public void Awake()
    {
        if (m_Audio == null)
        {
            m_Audio = this.gameObject.AddComponent<AudioSource>();
        }
    }



    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="musicName">背景音乐的文件名</param>
    /// <param name="loop">是否循环播放背景音乐</param>
    /// <param name="fadeInOut">是否启用淡入淡出效果</param>
    public void PlayMusic(string musicName, bool loop = true, bool fadeInOut = true,ON_MUSIC_BEING _OnMusicBegin= null)
    {
        // A request for the track already set is ignored, including any new loop, fade or callback
        // values.
        if (m_musicName != musicName)
        {
            // An empty name means nothing was playing, so there is no old resource to release
            // later.
            if (!string.IsNullOrEmpty(m_musicName))
            {
                m_lastMusicUrl = URLConst.GetMusic(m_musicName);
            }
            m_musicName = musicName;
            m_musicLoop = loop;
            m_fadeInOut = fadeInOut;

            OnMusicBegin = _OnMusicBegin;

            string url = URLConst.GetMusic(musicName);
            //加载资源
            Resource res = ResourceManager.Instance.GetResource(url);

            // A track whose resource is still loading starts once the load is done.
            if (res.IsSelfDone)
                OnMusicDownLoaded(res);
            else
                StartCoroutine(WaitMusicLoaded(res, musicName));
        }
    }

    private IEnumerator WaitMusicLoaded(Resource res, string musicName)
    {
        while (!res.IsSelfDone)
            yield return null;
        // If PlayMusic was called for another track while this one loaded, the stale load is
        // dropped: request A then B, and A finishing does not start.
        if (m_musicName == musicName)
            OnMusicDownLoaded(res);
    }

    /// <summary>
    /// 背景音乐下载完成回调
    /// </summary>
    private void OnMusicDownLoaded(Resource res)
    {
        if (res.IsSelfDone)
        {
            m_musicClip = res.AudioClip;           

            if (m_Audio.isPlaying)
            {
                // The old track fades to zero over fadeInTime + 1 seconds; the tween then sends
                // callWhenFinished to eventReceiver, which is why FadeInStart takes an optional
                // UITweener.
                TweenVolume tween = TweenVolume.Begin(this.gameObject, fadeInTime + 1f, 0);
                tween.callWhenFinished = "FadeInStart";
                tween.eventReceiver = this.gameObject;
            }
            else
            {
                FadeInStart();
            }
        }
    }

    private void FadeInStart(UITweener tweener = null)
    {
        if(!string.IsNullOrEmpty(m_lastMusicUrl))
            SoundManager.Instance.ReleaseSound(m_lastMusicUrl);

        m_Audio.loop = m_musicLoop;
        m_Audio.clip = m_musicClip;

        m_Audio.enabled = true;
        m_Audio.Play();

        if (OnMusicBegin != null)
        {          
            OnMusicBegin();           
        }

        // Starting from volume 0 makes the new track fade up over fadeInTime.
        if (m_fadeInOut)
        {
            m_Audio.volume = 0;
            TweenVolume.Begin(this.gameObject, fadeInTime, m_musicVolume);
        }
        else
        {
            m_Audio.volume = m_musicVolume;
        }
    }

    /// <summary>
    /// 当前播放背景停止播放.
    /// </summary>
    public void StopMusic(bool fadeOut = true)
    {
        if (fadeOut)
        {
            TweenVolume tween = TweenVolume.Begin(this.gameObject, fadeInTime, 0);
            tween.callWhenFinished = "StopMusicAudio";
            tween.eventReceiver = this.gameObject;
        }
        else
        {
            StopMusicAudio();
        }
    }

    private void StopMusicAudio(UITweener tweener = null)
    {
        if (!string.IsNullOrEmpty(m_musicName))
        {
            string musicUrl = URLConst.GetMusic(m_musicName);
            SoundManager.Instance.ReleaseSound(musicUrl);
        }        

        m_musicClip = null;
        // Clearing the name lets PlayMusic accept this same track again.
        m_musicName = string.Empty;

        m_Audio.Stop();
        m_Audio.clip = null;
    }

    /// <summary>
    /// 淡入指定音量大小
    /// </summary>
    public void FadeInVolume(float volume)
    {
        // Storing the target first means a later FadeInStart fades up to this volume.
        m_musicVolume = volume;

        TweenVolume tween = TweenVolume.Begin(this.gameObject, fadeInTime, volume);
        tween.callWhenFinished = "OnMusicVolumeEnd";
        tween.eventReceiver = this.gameObject;
    }

    private void OnMusicVolumeEnd(UITweener tweener = null)
    {             
        // A fade that ends at zero also stops and releases the track; SoundManager's
        // CaculateMusicVolume() returns 0, so fading the main music down with it stops that track.
        if (m_Audio.volume == 0)
        {
            StopMusic(false);
        }
    }

    /// <summary>
    /// 取得音频播放器
    /// </summary>
    public AudioSource musicAudio
    {
        get
        {
            return m_Audio;
        }
    }

    /// <summary>
    /// 设定背景音量大小,0-1.
    /// </summary>
    public float musicVolume
    {
        get
        {
            return m_musicVolume;
        }
        set
        {
            // Applies at once with no tween, and also becomes the target for later fades.
            m_musicVolume = value;
            m_Audio.volume = m_musicVolume;
        }
    }

    /// <summary>
    /// 静音
    /// </summary>
    public bool mute
    {
        get
        {
            return m_Audio.mute;
        }
        set
        {
            m_Audio.mute = value;
        }
    }

    /// <summary>
    /// 是否停止播放
    /// </summary>
    public bool isPause
    {
        get
        {
            return m_pause;
        }
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Pause()
    {
        m_pause = true;
        m_Audio.Pause();
    }

    /// <summary>
    /// 继续播放
    /// </summary>
    public void Play()
    {
        m_pause = false;
        // With no clip set, Play only clears the pause flag.
        if (m_Audio.clip != null)
        {
            m_Audio.Play();
        }
    }
}
