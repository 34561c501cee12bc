/*
 * Holds the player's role, coin and arena records, the server time and lazily loaded config tables
 * as a singleton. SetSystemTime anchors server time to Unity's realtime clock, so the time getters
 * extrapolate without further server messages. The f_etc, f_lv and f_sound tables are read through
 * XMLReader on first use, and ThreadInit also loads the errors. Each setter writes one field of
 * role, coin or arena and dispatches a matching GameDispatcher event, so those records must be
 * assigned before any setter is called.
 */
using System;
using System.Collections.Generic;
using Game;
namespace Game
{
	public class Global : Singleton<Global>
	{
		public p_role_base role;
		public p_role_coin coin;
		public p_role_arena arena;

		private uint systemTime = 0;
		private ushort systemuTime = 0;
		/// <summary>
		/// Realtime at the moment SetSystemTime ran; elapsed time is measured from here.
		/// </summary>
		private float sysTimeStart;
		public bool isGameInit = false;
		public bool isLoginOut = false;
		public bool hasInit = false;
		
		public void SetSystemTime (uint time, ushort utime)
		{
			systemTime = time;
			systemuTime = utime;
			sysTimeStart = UnityEngine.Time.realtimeSinceStartup;
		}
		
		public uint GetSystemTime ()
		{
			// Elapsed seconds are truncated: SetSystemTime(1000, 250) at realtime 10.0, then a
			// read at 12.5, returns 1000 + 2 = 1002.
			return systemTime + (uint)(UnityEngine.Time.realtimeSinceStartup - sysTimeStart);
		}
		
		public long GetSystemUTime ()
		{
			// Same example in milliseconds: 1000 * 1000 + 2500 + 250 = 1002750, with systemuTime
			// added as milliseconds.
			return systemTime * 1000L + (uint)((UnityEngine.Time.realtimeSinceStartup - sysTimeStart) * 1000) + systemuTime;
		}

		private int _utc = 100;
		public int UTC
		{
			get
			{
				// 100 acts as the not-yet-read sentinel, so a configured value of exactly 100 is
				// reparsed on each access; Int32.Parse throws if the stored text is not an
				// integer.
				if (_utc == 100)
				{
					_utc = Int32.Parse(GetEtcValue("utc_time").value);
				}
				return _utc;
			}
		}
		
		public uint GetServerSystemTime ()
		{
			// Returns the last server value without the elapsed time that GetSystemTime adds.
			return systemTime;
		}
		
		private Dictionary<string, EtcData> etcValues;
		public EtcData GetEtcValue (string key)
		{
			if (etcValues == null)
			{
				etcValues = XMLReader.ReadBinaryConfigs<string, EtcData>("f_etc", "解析f_etc配置出错");
			}
			EtcData data;
			etcValues.TryGetValue(key, out data);
			// A missing key is logged and null is returned, so callers must check the result.
			if (data == null)
				Extensions.LogError("can not find EtcData key " + key);
			return data;
		}
		
		private Dictionary<int, LvData> lvValues;
		public void InitLvData ()
		{
			// This reloads unconditionally, so each call replaces the current table; ThreadInit
			// and GetLvValue both call it.
			lvValues = XMLReader.ReadBinaryConfigs<int, LvData>("f_lv", "解析f_lv配置出错");
		}
		public LvData GetLvValue (int lv)
		{
			if (lvValues == null)
			{
				InitLvData();
			}
			LvData data;
			lvValues.TryGetValue(lv, out data);
			if (data == null)
				Extensions.LogError("can not find LvData key " + lv);
			return data;
		}

		private Dictionary<string, SoundData> soundValues;
		public string GetSoundPath (string key)
		{
			if (soundValues == null)
			{
				soundValues = XMLReader.ReadBinaryConfigs<string, SoundData>("f_sound", "解析f_sound配置出错");
			}
			SoundData data;
			soundValues.TryGetValue(key, out data);
			if (data == null)
			{
				Extensions.LogError("can not find SoundData key " + key);
				// An empty string rather than null is returned here, and GetUISoundPath depends on
				// this.
				return string.Empty;
			}
			return data.path;
		}

		public string GetUISoundPath (string key)
		{
			string uiSoundPath = GetSoundPath(key);
			// A missing key therefore yields "" without the UI_SOUND_PATH prefix.
			if (string.IsNullOrEmpty(uiSoundPath))
				return uiSoundPath;
			return URLConst.UI_SOUND_PATH + uiSoundPath;
		}
		
		public void ThreadInit ()
		{
			// hasInit makes repeated ThreadInit calls do nothing after the first.
			if (!hasInit)
			{
				hasInit = true;
				InitLvData();
				Engine.Errors.ParseErrors();
			}
		}
		
		public void SetName(string name)
		{
			role.name = name;
			GameDispatcher.Dispatch("NAME_CHANGE");
		}
		
		public void SetLv(uint lv)
		{
			// The value is truncated to ushort, so 70000 is stored as 4464.
			role.lv = (ushort)lv;
			GameDispatcher.Dispatch("LV_CHANGE");
		}

		public void SetExp(uint exp)
		{
			role.exp = exp;
			GameDispatcher.Dispatch("EXP_CHANGE");
		}

		public void SetGold(uint gold)
		{
			coin.gold = gold;
			GameDispatcher.Dispatch("GOLD_CHANGE");
		}
		public void SetCopper(uint copper)
		{
			coin.copper = copper;
			GameDispatcher.Dispatch("COPPER_CHANGE");
		}

		public void SetArenaCup(uint arenaCup)
		{
			arena.cup = arenaCup;
			GameDispatcher.Dispatch("ARENA_CUP_CHANGE");
		}

		public void SetArenaLv(uint arenaLv)
		{
			// The value is truncated to byte, so 300 is stored as 44.
			arena.arena_lv = (byte)arenaLv;
			GameDispatcher.Dispatch("ARENA_LV_CHANGE");
		}
	}
}
