/*
 * Process-wide set of named string flags that any code can raise, test and clear; the constants
 * are the known keys. The state is a static HashSet, so flags persist until removed, and adding or
 * removing twice has no further effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalMark
{
	public const string IS_CHALLENGE_USER_LOCK = "IS_CHALLENGE_USER_LOCK";
	
	public const string SAND_CITY_RESET_TO_OPEN_SKILL = "SAND_CITY_RESET_TO_OPEN_SKILL";
	
	public const string CHANGE_TEAM_FROM_PARTNER_SWITCH = "CHANGE_TEAM_FROM_PARTNER_SWITCH";
	
	public const string OPENING_PANEL = "OPENING_PANEL";
	
	public const string OPEN_FROM_MISSION = "OPEN_FROM_MISSION";
	
	public const string OPEN_MAP_FROM_MISSION = "OPEN_MAP_FROM_MISSION";
	
	public const string MOLONG_ONLY = "MOLONG_ONLY";
	
	public const string MOLONG_ONLY_KAICAI = "MOLONG_ONLY_KAICAI";
	
	public const string SAND_CITY_EMPLOY = "SAND_CITY_EMPLOY";
	
	/// <summary>
	/// Uses the default string comparer, so keys match case-sensitively.
	/// </summary>
	private static HashSet<string> markName = new HashSet<string>();

	
	public static void AddMark(string key)
	{
		if (!markName.Contains(key))
		{
			markName.Add(key);
		}
	}
	
	public static bool IsAddedMark(string key)
	{
		return markName.Contains(key);
	}
	
	public static void RemoveMark(string key)
	{
		if (markName.Contains(key))
		{
			markName.Remove(key);
		}
	}
}
