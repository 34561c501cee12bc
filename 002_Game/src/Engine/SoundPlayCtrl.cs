/*
 * Plays configured battle sounds by name and keeps the resulting SoundAudio for each name.
 * PlaySound looks up a config loaded once at construction and runs it through three gates in
 * order: a force gate that can release every tracked sound, a priority gate, and a re-enter gate
 * chosen by re_enter_type. Only then does it start playback through SoundManager. Re-enter type 3
 * writes a countdown into a watchdog table and registers the controller with TickManager. OnTick
 * counts those entries down in 0.2 second steps, releases expired audio, and unregisters itself
 * once the table is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Engine;

/// <summary>
/// Holds a sound id and its remaining watchdog time in seconds. As a struct it is copied on every
/// dictionary read, so a change only sticks after it is written back.
/// </summary>
public struct tempInfo
{
    public string id;
    public float  value;
}

namespace Engine
{
public class SoundPlayCtrl : ITick
{
    static private SoundPlayCtrl uniqueInstance;
    /// <summary>
    /// OnTick does its work only once this much time has built up, and each pass subtracts exactly
    /// this amount from every countdown.
    /// </summary>
    static private readonly float  WATCH_DOG_CHECK_INTERVAL = 0.2f;

    private Dictionary<string, SoundCfgData> m_dictSoundConfig;
    private Dictionary<string, SoundAudio> m_dictSoundAudio;
    private Dictionary<string, tempInfo> m_watchDogRemainTime;
    private float m_sinceLastTime;

    /// <summary>
    /// Created on first access; the constructor reads the config, so that first call pays the
    /// loading cost.
    /// </summary>
    static public SoundPlayCtrl Instance
    {
        get
        {
            if(uniqueInstance == null)
            {
                uniqueInstance = new SoundPlayCtrl();
            }
            return uniqueInstance;
        }
    }

    public SoundPlayCtrl() 
    {
        // The config keys are the sound names that PlaySound and StopSound receive.
        m_dictSoundConfig = XMLReader.ReadBinaryConfigs<string, SoundCfgData>("f_sound_eff", "解析f_sound_eff配置出错");
        m_dictSoundAudio = new Dictionary<string, SoundAudio>();
        m_watchDogRemainTime = new Dictionary<string, tempInfo>();
        m_sinceLastTime = 0.0f;
    }

    public void OnTick(float dt)
    {
        m_sinceLastTime += dt;
        if(WATCH_DOG_CHECK_INTERVAL > m_sinceLastTime)
        {
            return;
        }
        m_sinceLastTime = 0.0f;
        // Removals and updates are collected first because a Dictionary cannot be changed while
        // foreach is enumerating it.
        List<string> lsTempDelRef = new List<string>();
        List<tempInfo> lsTempModifyData = new List<tempInfo>();
        foreach(KeyValuePair<string, tempInfo> remainInfo in m_watchDogRemainTime)
        {
            // Example: min_time 500 gives 0.5 s. Successive passes store 0.3 and then about 0.1,
            // and the third pass computes a negative value and releases the sound, roughly 0.6 s
            // after the last refresh.
            float remainTime = remainInfo.Value.value - WATCH_DOG_CHECK_INTERVAL;
            if(0.0f > remainTime)
            {
                if(m_dictSoundAudio.ContainsKey(remainInfo.Key))
                {
                    SoundAudio audio = m_dictSoundAudio[remainInfo.Key];
                    audio.Release();
                }
                lsTempDelRef.Add(remainInfo.Key);
            }
            else
            {
                lsTempModifyData.Add(remainInfo.Value);
            }
        }
        for(int i = 0; i < lsTempDelRef.Count; i++)
        {
            string id = lsTempDelRef[i];
            m_dictSoundAudio.Remove(id);
            m_watchDogRemainTime.Remove(id);
        }

        for(int i = 0; i < lsTempModifyData.Count; i++)
        {
            tempInfo info = lsTempModifyData[i];
            info.value -= WATCH_DOG_CHECK_INTERVAL;
            m_watchDogRemainTime[info.id] = info;
        }

        // Stops ticking when nothing is watched; processReEnter registers again for the next type
        // 3 sound.
        if(0 >= m_watchDogRemainTime.Count)
        {
            Singleton<TickManager>.Instance.RemoveTick(this);
        }
    }

    public void PlaySound(string name)
    {
        if(false == m_dictSoundConfig.ContainsKey(name))
        {
            return;
        }
        
        SoundCfgData soundCfgData = m_dictSoundConfig[name];
        // The gates run in this order so that a forced sound clears the table before the re-enter
        // logic inspects it.
        if(false == processHighestPriority(soundCfgData))
        {
            return;
        }
        if(false == processPriority(soundCfgData))
        {
            return;
        }
        if(false == processReEnter(soundCfgData))
        {
            return;
        }
        // Type 3 starts audio only if none is tracked for the name. A repeat call inside the
        // window just restarts the countdown set in processReEnter, so overlapping triggers share
        // one playback.
        if(3 == soundCfgData.re_enter_type)
        {
            if(false == m_dictSoundAudio.ContainsKey(name))
            {
                // vol is a percentage, so 80 becomes 0.8; is_loop equal to 1 turns on looping.
                SoundAudio audio = SoundManager.Instance.PlaySound(URLConst.BATTLE_SOUND_PATH + name, (1 == soundCfgData.is_loop), 0.0f, (float)soundCfgData.vol / 100.0f);
                m_dictSoundAudio[name] = audio;
            }
        }
        else
        {
            SoundAudio audio = SoundManager.Instance.PlaySound(URLConst.BATTLE_SOUND_PATH + name, (1 == soundCfgData.is_loop), 0.0f, (float)soundCfgData.vol / 100.0f);
            m_dictSoundAudio[name] = audio;
        }
    }

    /// <summary>
    /// Unknown names are ignored. A pending watchdog entry for the name is left alone and later
    /// expires with no audio to release.
    /// </summary>
    public void StopSound(string name)
    {
        if(m_dictSoundAudio.ContainsKey(name))
        {
            SoundAudio audio = m_dictSoundAudio[name];
            audio.Stop();
            m_dictSoundAudio.Remove(name);
        }
    }


    /// <summary>
    /// force_int 1 releases and forgets every tracked sound before the new one plays; in either
    /// case the gate lets playback continue.
    /// </summary>
    bool processHighestPriority(SoundCfgData cfg)
    {
        if(1 == cfg.force_int)
        {
            foreach(SoundAudio audio in m_dictSoundAudio.Values)
            {
                audio.Release();
            }
            m_dictSoundAudio.Clear();
            return true; 
        }
        return true; 
    }
    
    bool processPriority(SoundCfgData cfg)
    {
        return true; 
    }
    
    /// <summary>
    /// Type 0 plays alongside any existing sound, 1 releases the existing one first, 2 never plays,
    /// 3 plays under the watchdog, and any other value does not play. These lookups key on cfg.id
    /// while PlaySound stores under the requested name, so the two line up only when they are
    /// equal.
    /// </summary>
    bool processReEnter(SoundCfgData cfg)
    {
        bool isPlay = false;
        switch(cfg.re_enter_type)
        {
            case 0:
                {
                    isPlay = true;
                    break;
                }
            case 1:
                {
                    if(m_dictSoundAudio.ContainsKey(cfg.id))
                    {
                        m_dictSoundAudio[cfg.id].Release();
                        m_dictSoundAudio.Remove(cfg.id);
                    }
                    isPlay = true;
                    break;
                }
            case 2:
                {
                    isPlay = false;
                    break;
                }
            // 限时只能播放一次，在重叠时限时播放
            case 3:
                {
                    if(false == m_watchDogRemainTime.ContainsKey(cfg.id))
                    {
                        m_watchDogRemainTime[cfg.id] = new tempInfo();
                    }
                    tempInfo info = m_watchDogRemainTime[cfg.id];
                    info.id  = cfg.id;
                    // min_time is in milliseconds, and every call resets the countdown to its full
                    // value.
                    info.value = (float) cfg.min_time / 1000.0f;
                    m_watchDogRemainTime[cfg.id] = info;
                    Singleton<TickManager>.Instance.AddTick(this);
                    isPlay = true;
                    break;
                }
            default:
                {
                    break;
                }
        }
        return isPlay;
    }

    /// <summary>
    /// Unregisters from ticking and empties both tables.
    /// </summary>
    public void Reset()
    {
        Singleton<TickManager>.Instance.RemoveTick(this);
        m_watchDogRemainTime.Clear();
        m_dictSoundAudio.Clear();
        m_dictSoundAudio = null;
    }
}
}
