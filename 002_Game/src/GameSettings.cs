/*
 * Static audio and display preferences backed by PlayerPrefs. The enable flags and the volumes
 * write through to PlayerPrefs in their setters. InitSettings reads the stored values (on by
 * default, and 0.5 volume) through those setters, which writes them straight back. SaveSettings
 * writes every key again and flushes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameSettings
{
	public static Dictionary<int, DateTime> messageHour = new Dictionary<int, DateTime>();

	public static bool background_load = true;
	public static bool calculate_fps = true; // 统计 FPS
	public static bool show_fps = true; // 显示 FPS
	public static bool never_sleep = true; // 常亮
	
	private static bool m_music_enable = true;
	/// <summary>
	/// Stored as the int 1 or 0 under "setting_sound".
	/// </summary>
	public static bool sound_enable{
		get{
			return m_sound_enable;
		}
		set{
			m_sound_enable = value;
			
			PlayerPrefs.SetInt("setting_sound",m_sound_enable ? 1:0);
		}
	}

	public static bool music_enable{
		get{
			return m_music_enable;
		}
		set{
			m_music_enable = value;

			PlayerPrefs.SetInt("setting_bgm",m_music_enable ? 1:0);
		}
	}

	private static bool m_sound_enable = true;

	private static float m_music_volume = 1.0f;
	
	private static float m_sound_volume = 1.0f;

	private static float m_voice_volume = 1.0f;
	
	private static DateTime datetime;

	public static float music_volume{
		get{
			return m_music_volume;
		}		
		set{
			m_music_volume = value;

			PlayerPrefs.SetFloat("setting_bgm_volume",m_music_volume);
		}
	}
	
	public static float sound_volume{
		get{
			return m_sound_volume;
		}
		set{
			
			m_sound_volume = value;	

			PlayerPrefs.SetFloat("setting_sound_volume",m_sound_volume);
		}
	}

	public static void InitSettings()
	{
		// Any stored int other than 1 reads as false.
		music_enable = PlayerPrefs.GetInt("setting_bgm",1) == 1 ? true: false;
		sound_enable = PlayerPrefs.GetInt("setting_sound",1) == 1 ? true: false;
        // never_sleep is a plain field without write-through, so it is persisted only by
        // SaveSettings.
        never_sleep = PlayerPrefs.GetInt("setting_avoidlock", 1) == 1 ? true : false;
		// The first-run default of 0.5 differs from the field initializer of 1.0, so the volume
		// getters report 1.0 until InitSettings runs.
		music_volume = PlayerPrefs.GetFloat("setting_bgm_volume", 0.5f);
		sound_volume = PlayerPrefs.GetFloat("setting_sound_volume", 0.5f);

	}

	public static void SaveSettings()
	{
        PlayerPrefs.SetInt("setting_bgm", music_enable ? 1 : 0);
        PlayerPrefs.SetInt("setting_sound", sound_enable ? 1 : 0);
        PlayerPrefs.SetInt("setting_avoidlock", never_sleep ? 1 : 0);
		PlayerPrefs.SetFloat("setting_sound_volume",m_sound_volume);
        PlayerPrefs.SetFloat("setting_bgm_volume", m_music_volume);
		// Save forces the pending writes out instead of waiting for Unity to write them itself.
		PlayerPrefs.Save();
	}


}
