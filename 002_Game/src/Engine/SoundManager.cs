using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Engine;
using Game;


namespace Engine
{
    public class SoundCfgData : f_sound_eff, IConfig<string>
    {
        public string GetKey()
        {
            return id;
        }
    }

    public class SoundManager : SingletonMonoBehaviour<SoundManager>
    {
        #region 声音

        /// <summary>
        /// 声音组件.
        /// </summary>
        private AudioSource soundSource;

        private AudioClip soundClip;

        //播放语音结束回调
        public delegate void OnPlayVoiceEnd();
        public OnPlayVoiceEnd onPlayVoiceEnd;

        /// <summary>
        /// 背景音乐组件.
        /// </summary>
        private MusicAudio musicAudio = null;

        private MusicAudio subMusicAudio = null;


        /// <summary>
        /// 音效总音量
        /// </summary>
        private float _soundVolume = 1.0f;

        /// <summary>
        /// 所有音效暂停
        /// </summary>
        private bool _muteSound = false;

        /// <summary>
        /// 语音音量
        /// </summary>
        private float _voiceVolume = 1.0f;


        /// <summary>
        /// 音效池
        /// </summary>
        private List<SoundAudio> soundSourcePool;

        /// <summary>
        /// 音效同时播放的最大次数
        /// </summary>
        private uint maxSoundCount = 15;

        /// <summary>
        /// 已经在使用的音效，当释放后转到pool中
        /// </summary>
        private List<SoundAudio> soundUseed;
        #endregion


        #region 资源管理

        /// <summary>
        /// 资源字典表
        /// </summary>
        private Dictionary<string, Resource> soundResources;

        #endregion

        /// <summary>
        /// 声音暂停,退后台时才能暂停.
        /// </summary>
        public bool isPause = false;

        /// <summary>
        /// 自动定时释放时间
        /// </summary>
        private float releaseTime = 3 * 60;

        public bool autoCheckRelease = true;

        private float releaseTickTime=0f;

        protected override void Awake()
        {
            base.Awake();
            this.mDefaultAudioListener = this.gameObject.AddComponent<AudioListener>();
            soundSourcePool = new List<SoundAudio>();
            soundUseed = new List<SoundAudio>();
            soundResources = new Dictionary<string, Resource>();
            CreateMusicGameObject();
            CreateSubMusicGameObject();
            CreateSoundGameObject();
        }


        protected void ActiveCameraAudioListner()
        {
            if (this.mActorAudioListener != null)
            {
                Destroy(this.mActorAudioListener);
            }
            this.mDefaultAudioListener.enabled = true;
        }

        public void AttachAudioListener(GameObject actor)
        {
            if (actor != null)
            {
                if (this.mActorAudioListener != null && actor != this.mActorAudioListener.gameObject)
                {
                    Destroy(this.mActorAudioListener);
                }
                this.mDefaultAudioListener.enabled = false;
                this.mActorAudioListener = actor.GetComponent<AudioListener>();
                if (this.mActorAudioListener == null)
                {
                    this.mActorAudioListener = actor.AddComponent<AudioListener>();
                }
            }
            else
            {
                ActiveCameraAudioListner();
            }
        }



        /// <summary>
        /// 创建背景音乐游戏对象.
        /// </summary>
        private void CreateMusicGameObject()
        {
            GameObject music = new GameObject("BackMusic");
            music.transform.parent = this.gameObject.transform;
            musicAudio = music.AddComponent<MusicAudio>();
        }

        private void CreateSubMusicGameObject()
        {
            GameObject music = new GameObject("FightMusic");
            music.transform.parent = this.gameObject.transform;
            subMusicAudio = music.AddComponent<MusicAudio>();
        }


        /// <summary>
        /// 创建语音播放器
        /// </summary>
        private void CreateSoundGameObject()
        {
            GameObject sound = new GameObject("Sound");
            sound.transform.parent = this.gameObject.transform;
            soundSource = sound.AddComponent<AudioSource>();
        }

        /// <summary>
        /// 从音频pool中获取可用的音频对象
        /// </summary>
        /// <returns></returns>
        public SoundAudio GetSoundAudio()
        {
            if (soundSourcePool.Count > 0)
            {
                SoundAudio tag = soundSourcePool[0];
                tag.soundSource.enabled = true;
                soundSourcePool.RemoveAt(0);
                soundUseed.Add(tag);
                return tag;
            }
            else
            {
                GameObject go = new GameObject("sound");
                go.transform.parent = this.gameObject.transform;
                SoundAudio comp = go.AddComponent(typeof(SoundAudio)) as SoundAudio;
                soundUseed.Add(comp);
                return comp;
            }
        }

        /// <summary>
        /// 回收音频到pool中
        /// </summary>
        /// <param name="soundEntity"></param>
        public void DestorySound(SoundAudio soundEntity)
        {
            if (soundUseed.Contains(soundEntity))
            {
                soundUseed.Remove(soundEntity);
            }
            soundEntity.soundSource.enabled = false;
            if (!soundSourcePool.Contains(soundEntity))
            {
                soundSourcePool.Add(soundEntity);
            }

        }

        //语音播放结束回调
        void Update()
        {
            if (this.soundClip != null && !this.soundSource.isPlaying)
            {
                this.soundClip = null;
                this.soundSource.clip = null;
                if (onPlayVoiceEnd != null)
                {
                    onPlayVoiceEnd();
                }
            }

            if (autoCheckRelease)
            {
                releaseTickTime += Time.deltaTime;
                if (releaseTickTime >= releaseTime)
                {
                    releaseTickTime = 0;
                    ReleaseUnused();
                }
            }
           
        }


        #region 背景音乐

        /// <summary>
        /// 播放新的背景音乐.
        /// </summary>
        /// <param name="musicName">Music name.</param>
        /// <param name="loop">If set to <c>true</c> loop.</param>
        public void PlayMusic(String musicName, bool loop = true, bool fadeInOut = true, float volume = 1f)
        {
            if (GameSettings.music_enable == false || GameSettings.music_volume == 0)
            {
                Debug.Log("PlayMusic return isPause：" + musicAudio.isPause + " mute：" + musicAudio.mute);
                return;
            }

            System.Action<Resource> cb = (res) =>
            {
                if (subMusicAudio.GetComponent<AudioSource>().isPlaying)
                {
                    musicAudio.musicVolume = CaculateMusicVolume();
                    subMusicAudio.FadeInVolume(CaculateMusicVolume(false));
                    TimerManager.get().setTimeout((id) =>
                    {
                        musicAudio.PlayMusic(musicName, loop, fadeInOut, () =>
                        {
                            musicAudio.GetComponent<AudioSource>().time = (subMusicAudio.GetComponent<AudioSource>().time);
                        });
                    }, 500);
                }
                else
                {
                    musicAudio.musicVolume = MusicVolume * volume;
                    musicAudio.PlayMusic(musicName, loop, fadeInOut, () =>
                    {
                        musicAudio.GetComponent<AudioSource>().time = 0;
                    });
                }
            };
            LoadSound(URLConst.GetMusic(musicName), cb);
        }

        /// <summary>
        /// 播放子音乐
        /// </summary>
        /// <param name="musicName"></param>
        /// <param name="loop"></param>
        /// <param name="fadeInOut"></param>
        public void PlaySubMusic(string musicName, bool loop = true, bool fadeInOut = true)
        {
            if (GameSettings.music_enable == false || GameSettings.music_volume == 0)
            {
                Debug.Log("PlaySubMusic return isPause：" + musicAudio.isPause + " mute：" + musicAudio.mute);
                return;
            }

            System.Action<Resource> cb = (res) =>
            {
                //播放子背景时停止主背景，如果主背景没有播放则不冲击子背景
                if (musicAudio.GetComponent<AudioSource>().isPlaying)
                {
                    subMusicAudio.musicVolume = CaculateMusicVolume(false);
                    musicAudio.FadeInVolume(CaculateMusicVolume());
                    TimerManager.get().setTimeout((id) =>
                    {
                        subMusicAudio.PlayMusic(musicName, loop, fadeInOut, () =>
                        {
#if UNITY_EDITOR
                        Extensions.Log("停止书屋慢播放了，重置到开始" );
#endif
                        });
                    }, 500);
                }
                else
                {
                    subMusicAudio.musicVolume = MusicVolume;
                    subMusicAudio.PlayMusic(musicName, loop, fadeInOut, () =>
                    {
                        musicAudio.GetComponent<AudioSource>().time = 0;
                    });
                }
            };
            LoadSound(URLConst.GetMusic(musicName), cb);
        }

        /// <summary>
        /// 停止背景音乐.
        /// </summary>
        public void StopMusic(bool fadeOut = true)
        {
            musicAudio.StopMusic(fadeOut);
        }

        public void StopSubMusic()
        {
            musicAudio.FadeInVolume(MusicVolume);
            subMusicAudio.StopMusic();
        }

        public void MainMusicFadeInVolue(float volume)
        {

            if (musicAudio.musicAudio != null)
            {
                if (musicAudio.musicAudio.isPlaying)
                    musicAudio.FadeInVolume(volume);
            }


        }

        #endregion

        #region 声音音效

        /// <summary>
        /// 播放音效,会被压缩，大小仅供参考
        /// </summary>
        /// <param name="voiceBytes"></param>
        /// <param name="volume"></param>
        public void PlayVoice(byte[] voiceBytes, float volume)
        {
            float[] float_value = new float[voiceBytes.Length / 2];
            int count_voice = 0;
            int count_float = 0;

            while (count_voice < voiceBytes.Length)
            {
                short temp = (short)((voiceBytes[count_voice + 1] << 8) | voiceBytes[count_voice]);
                float_value[count_float] = (float)(temp) / 32768.0f;
                count_voice = count_voice + 2;
                count_float++;
            }
           
            AudioClip clip = AudioClip.Create("Voice", float_value.Length, 1, 8000, false, false);
            clip.SetData(float_value, 0);
            SoundManager.Instance.PlayVoice(clip, volume);
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        /// <param name="clip"></param>
        /// <param name="volume"></param>
        public void PlayVoice(AudioClip clip, float volume, OnPlayVoiceEnd callback = null)
        {
            this.onPlayVoiceEnd = callback;
            this.soundClip = clip;
            this.soundSource.clip = clip;
            this.soundSource.volume = volume;
            this.soundSource.Play();
        }

        /// <summary>
        /// 播放网络语音
        /// </summary>
        public void PlayVoice(string path)
        {
            StartCoroutine(DownloadVoiceEnumerator(path));
        }

        /// <summary>
        /// 下载语音
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IEnumerator DownloadVoiceEnumerator(string path)
        {
            WWW www = new WWW(path);
            yield return www;
            if (www.error == null)
            {
                AudioClip clip = www.GetAudioClipCompressed(false, AudioType.MPEG);
                this.PlayVoice(clip, 1, onPlayVoiceEnd);
            }
            else
            {
                Extensions.LogError("下载音频失败" + www.error);
            }
            www.Dispose();
        }

        /// <summary>
        /// 关闭声音.
        /// </summary>
        public void StopVoice()
        {
            if (this.soundSource.isPlaying)
            {
                this.soundSource.Stop();
            }
        }

        /// <summary>
        /// 播放音效
        /// 一般来讲音效不需要循环，循环参数可设置为false
        /// </summary>
        /// <param name="soundName">音效的文件名</param>
        /// <param name="loop">播放的时候是否循环</param>
        public SoundAudio PlaySound(String soundName, bool loop = false, float delayed = 0, float volume = 1f)
        {
            if (isPause || string.IsNullOrEmpty(soundName))
            {
                return null;
            }
            if (this._muteSound && this.SoundVolume == 0f)
            {
                return null;
            }

            if (this._muteSound)
            {
                return null;
            }
            if (this.soundUseed.Count >= maxSoundCount)
            {
                return null;
            }
            SoundAudio comp = GetSoundAudio();
            comp.soundSource.mute = this.MuteSound;
            comp.PlaySound(soundName, this._soundVolume * volume, loop, delayed);
            return comp;
        }
        /// <summary>
        /// 播放音效
        /// SoundName是资源目录配置文件里不包含路径的文件名
        /// </summary>
        /// <param name="soundName"></param>
        /// <returns></returns>
        public SoundAudio PlaySoundForSendMessage(String soundName)
        {
            return this.PlaySound(soundName);
        }

        #endregion

        /// <summary>
        /// 淡出主背景
        /// </summary>
        /// <param name="fadeOut"></param>
        public void MainMusicFadeOut(bool fadeOut = true)
        {
            musicAudio.StopMusic(fadeOut);
        }

        #region 暂停音效

        private bool muteSoundBefore = false;
        private bool muteMusicBefore = false;

        public void PauseAudio()
        {
            if (!isPause)
            {
                isPause = true;
                this.muteSoundBefore = this.MuteSound;
                this.muteMusicBefore = this.MuteMusic;
                this.MuteSound = true;
                this.MuteMusic = true;
            }
        }

        public void ResumeAudio()
        {
            if (isPause)
            {
                isPause = false;
                this.MuteSound = this.muteSoundBefore;
                this.MuteMusic = this.muteMusicBefore;
            }

        }

        #endregion

        #region 属性


        /// <summary>
        /// 语音音量
        /// </summary>
        public float VoiceVolume
        {
            get
            {
                return _voiceVolume;
            }
            set
            {
                if (_voiceVolume != value)
                {
                    _voiceVolume = value;
                    this.soundSource.volume = _voiceVolume;
                }
            }
        }

        /// <summary>
        /// 音效
        /// </summary>
        public float SoundVolume
        {
            get
            {
                return _soundVolume;
            }
            set
            {
                if (_soundVolume != value)
                {
                    _soundVolume = value;
                    int count = this.soundUseed.Count;
                    SoundAudio tag;
                    for (int i = 0; i < count; i++)
                    {
                        tag = this.soundUseed[i];
                        tag.soundSource.volume = _soundVolume;
                    }
                }
            }
        }

        /// <summary>
        /// 音乐
        /// </summary>
        public float MusicVolume
        {
            get
            {
                return _musicVolume;
            }
            set
            {
                _musicVolume = value;
                // The main music stays held down only while the sub music plays over it.
                this.musicAudio.musicVolume = subMusicAudio.GetComponent<AudioSource>().isPlaying ? CaculateMusicVolume() : _musicVolume;
                this.subMusicAudio.musicVolume = CaculateMusicVolume(false);
            }
        }

        public float _musicVolume = 0.3f;

        /// <summary>
        /// 计算背景音乐音量
        /// </summary>
        /// <param name="isbackMusic"></param>
        /// <returns></returns>
        public float CaculateMusicVolume(bool isbackMusic = true)
        {
            if (isbackMusic)
            {
                return _musicVolume * 0f;
            }
            else
            {
                return _musicVolume * 1f;
            }
        }

        /// <summary>
        /// 静音
        /// </summary>
        public bool MuteSound
        {
            get
            {
                return _muteSound;
            }
            set
            {
                _muteSound = value;
                int count = this.soundUseed.Count;
                SoundAudio tag;
                for (int i = 0; i < count; i++)
                {
                    tag = this.soundUseed[i];
                    tag.soundSource.mute = _muteSound;
                }
            }
        }

        /// <summary>
        /// 背景音乐开关
        /// </summary>
        public bool MuteMusic
        {
            get
            {
                return musicAudio.mute;
            }
            set
            {
                musicAudio.mute = value;
                subMusicAudio.mute = value;
            }
        }

        #endregion

        #region 资源管理相关

        /// <summary>
        /// 加载声音资源
        /// </summary>
        /// <param name="url"></param>
        /// <param name="finishCall"></param>
        public void LoadSound(String url, Action<Resource> finishCall)
        {
            Resource soundRes = null;
            soundResources.TryGetValue(url, out soundRes);
            if (soundRes != null && soundRes.IsSelfDone)
            {
                if (finishCall != null)
                {
                    soundRes.Reference();
                    finishCall(soundRes);
                }
                return;
            }

            ResourceManager.DownLoadCallBack cb = (soundURL) =>
            {
                soundRes = ResourceManager.Instance.GetResource(url);
                soundResources[url] = soundRes;

                AudioClip clip = soundRes.AudioClip;
                AudioClip clip3D = soundRes.AudioClip3D;

                if (finishCall != null)
                {
                    soundRes.Reference();
                    finishCall(soundRes);
                }
                soundRes.UnloadAssetBundle();
            };

            ResourceManager.Instance.DownLoadBundle(url, cb, url);
        }

        /// <summary>
        /// 释放声音资源
        /// </summary>
        /// <param name="url"></param>
        /// <param name="checkDestory"></param>
        public void ReleaseSound(string url, bool checkDestory = false)
        {
            Resource res = null;
            soundResources.TryGetValue(url, out res);
            if (res != null)
            {
                res.UnReference();
                if (checkDestory == true && res.referenceCount <= 0)
                {
                    ResourceManager.Instance.DestoryResource(url, true);
                    soundResources.Remove(url);
                }
            }

        }
        //--------------------------------------
        //   释放没有用的
        //--------------------------------------
        List<String> destorys = new List<string>();

        public void ReleaseUnused()
        {
            if (soundResources == null)
            {
                Extensions.LogError("soundResources is null!");
                return;
            }
            destorys.Clear();
            Dictionary<string, Resource>.Enumerator enumerator = soundResources.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<string, Resource> item = enumerator.Current;
                if (item.Value.referenceCount <= 0)
                {
                    destorys.Add(item.Key);
                    ResourceManager.Instance.DestoryResource(item.Key, true, true);
                }
            }

            for (int i = 0; i < destorys.Count; i++)
            {
                if (soundResources.ContainsKey(destorys[i]))
                {
                    soundResources.Remove(destorys[i]);
                }
            }
        }
        #endregion

        #region  主角相关声音
        private AudioListener mDefaultAudioListener; //默认的听诊器。

        private AudioListener mActorAudioListener; //当前的听诊器

        #endregion


    }

}
