/*
 * Defines the string keys that name game events, grouped by area: login and account switching,
 * player stat changes, arena and match data, panel and HUD display, battle actions, and the
 * newcomer guide. Keys are plain strings, so a publisher and a listener match only when both use
 * the same constant. The named values repeat their constant names, so they read the same wherever
 * the text appears.
 */
namespace Engine
{
	/// <summary>
	/// Holds only const members, and C# bakes each const value into the code that references it, so
	/// changing a value means rebuilding every user of it.
	/// </summary>
	public class GameEvent
	{
		/// <summary>
		/// Login flow keys cover the SDK sign-in, game login, logout, user switching and entering
		/// the game, with a separate key for the debug entry path.
		/// </summary>
		public const string SDK_LOGIN_SUCCESS = "SDK_LOGIN_SUCCESS";
		public const string LOGIN_SUCCESS = "LOGIN_SUCCESS";
		public const string LOGOUT_SUCCESS = "LOGOUT_SUCCESS";
		public const string SWITCH_USER = "SWITCH_USER";
		public const string SWITCH_USER_SUCCESS = "SWITCH_USER_SUCCESS";
		public const string ENTER_GAME_DEBUG = "ENTER_GAME_DEBUG";
		public const string ENTER_GAME = "ENTER_GAME";


		public const string CLEAR_DATA = "CLEAR_DATA";
		/// <summary>
		/// One key per player attribute change: name, level, experience, gold and copper.
		/// </summary>
		public const string NAME_CHANGE = "NAME_CHANGE";
		public const string LV_CHANGE = "LV_CHANGE";
		public const string EXP_CHANGE = "EXP_CHANGE";
		public const string GOLD_CHANGE = "GOLD_CHANGE";
		public const string COPPER_CHANGE = "COPPER_CHANGE";

		public const string ARENA_CUP_CHANGE = "ARENA_CUP_CHANGE";
		public const string ARENA_LV_CHANGE = "ARENA_LV_CHANGE";
		public const string MATCH_CHANGE = "MATCH_CHANGE";

		/// <summary>
		/// Display keys come in pairs where the constants define both halves, as with the upgrade
		/// menu, the building number and the guide.
		/// </summary>
		public const string SHOW_INFO_PANEL = "SHOW_INFO_PANEL";           //显示主角信息
		public const string SHOW_RENAME_PANEL = "SHOW_RENAME_PANEL";       //显示修改名字
		public const string SHOW_SETTING_PANEL = "SHOW_SETTING_PANEL"; 		//显示玩家设置信息
		public const string SHOW_HUD_UPGRAGE_MENU = "SHOW_HUD_UPGRAGE_MENU";
		public const string HIDE_HUD_UPGRAGE_MENU = "HIDE_HUD_UPGRAGE_MENU";
		public const string SHOW_HUD_BUILDING_NUMBER = "SHOW_HUD_BUILDING_NUMBER";
		public const string HIDE_HUD_BUILDING_NUMBER = "HIDE_HUD_BUILDING_NUMBER";
		public const string UPDATE_HUD_BUILDING_NUMBER = "UPDATE_HUD_BUILDING_NUMBER";
		public const string SHOW_RESULT = "SHOW_RESULT";
		public const string SHOW_DETAIL = "SHOW_DETAIL";
		public const string CLOSE_RESULT = "CLOSE_RESULT";
		public const string SHOW_HUD_TEXT = "SHOW_HUD_TEXT";
		public const string SHOW_GUIDE = "SHOW_GUIDE";
		public const string HIDE_GUIDE = "HIDE_GUIDE";
		public const string IGNORE_EVENT = "IGNORE_EVENT";
		public const string NOT_IGNORE_EVENT = "NOT_IGNORE_EVENT";

		//战斗相关
		public const string WAR_LOAD_MAP = "";
		public const string WAR_INIT_UNIT = "";
		public const string WAR_START = "";

		public const string WAR_USER_ACTION = "";
        public const string WAR_SPEED = "";
		public const string WAR_DATA_SYNC = "";
        public const string WAR_PAUSE = "";
        public const string WAR_STOP = "";
        /// <summary>
        /// Battle keys cover changing and upgrading buildings, entering and leaving a war,
        /// matchmaking, giving up, troop settings and target marking.
        /// </summary>
        public const string WAR_CHANGE_BUILDING = "WAR_CHANGE_BUILDING";
        public const string WAR_UPGRADE_BUILDING = "WAR_UPGRADE_BUILDING";
        public const string WAR_ENTER = "WAR_ENTER";
        public const string WAR_EXIT = "WAR_EXIT";
		public const string WAR_REQUEST_MATCH = "WAR_REQUEST_MATCH";
		public const string WAR_GIVEUP = "WAR_GIVEUP";
		public const string WAR_SET_PERCENT = "WAR_SET_PERCENT";
		public const string WAR_CHANGE_SOLDIER_NUM = "WAR_CHANGE_SOLDIER_NUM";
		public const string WAR_PLAYER_INFO = "WAR_PLAYER_INFO";
        public const string WAR_BUILD_BE_TARGETED = "WAR_BUILD_BE_TARGETED";

		public const string NEWER_GUIDE_EVT = "NEWER_GUIDE_EVT";
	}
}
