using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

namespace Engine
{
public class GameDefine
{
	public static bool AndroidLocalDebug = false;
	public static bool useSDKLogin = true;
	public static bool useBrowercache = true;
	public static string clientId = string.Empty;
	// SDK
	public static string ticket = string.Empty;
	public static byte account_type = 0;
	public static string account_name = string.Empty;
	public static uint timestamp = 0;
	
	// SDK 附加参数
	public static byte fcm = 0;
	public static byte is_hard = 0;
	public static uint platform_id = 0;
	public static string platform_name = string.Empty;
	public static uint server_id = 0;
	public static string server_name = string.Empty;
	public static bool is_debug = false;
    public static bool is_merge = false;
	public static uint opentime = 0;

	public static Dictionary<string, string> webparams;
	public static int SC_PLAY_MOVIE = 30;
	public static int SC_LOAD_LOCAL_BUNDLE_VERSION = 31;
	public static int SC_LOAD_GAME_PRE_SOURCE = 32;
	public static int SC_SHOW_LOGIN_SCENE = 33;
	public static int SC_START_SHOW_LOGIN = 34;
	public static int SC_SDK_LOGIN_SUCC = 35;
	public static int SC_PHP_AUTH_SUCC = 36;
	public static int SC_SOCKET_CONNECT = 37;
	public static int SC_SHOW_CREATE_UI = 38;
	public static int SC_CREATE_ROLE_SUCC = 39;
	
	public static int SC_LOAD_ENTERGAME_SOURCE = 40;
	public static int SC_ENTER_GAME = 41;
	public static Color grayColor = Color.gray;
    public static Vector3 loadOffset = new Vector3(0f, 0f, 700f);

	public static readonly string WEB_PARAM_CDN = "cdn";
	public static readonly string WEB_PARAM_PLATFORM = "platform";
	public static readonly string WEB_PARAM_UID = "uid";
	public static readonly string WEB_PARAM_FNPID = "fnpid";
	public static readonly string WEB_PARAM_FLAG = "flag";
	public static readonly string WEB_PARAM_NAME = "name";
	public static readonly string WEB_PARAM_TIME = "time";
	public static readonly string WEB_PARAM_PAYPATH = "pay_path";
	public static readonly string WEB_PARAM_VERSION = "version";
	public static readonly string WEB_PARAM_GAME_ADDR = "game_addr";
	public static readonly string WEB_PARAM_SERVER_NAME = "server_name";
	
	public static string GetWebParam(string key)
	{
		if (webparams != null && webparams.ContainsKey(key)) {
			return webparams[key];
		}
		return string.Empty;
	}
	
	public static string rootPath;
	public static GameVersion version;

    public static string GetLocalVersion()
    {
        var local = Resources.Load(GameConfig.LOCAL_VERSION_PATH) as UnityEngine.TextAsset;

        StringReader sr = new StringReader(local.text);

        String g = sr.ReadLine().Split('=')[1];
        sr.ReadLine();
        sr.ReadLine();

        String svn = sr.ReadLine().Split('=')[1];
        return svn + " v" + g.ToString();
    }

    public static string GetVersionCode()
    {
        var local = Resources.Load(GameConfig.LOCAL_VERSION_PATH) as UnityEngine.TextAsset;
        StringReader sr = new StringReader(local.text);

        String g = sr.ReadLine().Split('=')[1];
        sr.ReadLine();
        sr.ReadLine();

        return g.ToString();
    }

    public static bool UNITY_EDITOR
    {
        get
        {
#if UNITY_EDITOR
            return true;
#else
            return false;
#endif
        }
    }
    public static bool UNITY_ANDROID
    {
        get{
#if UNITY_ANDROID
            return true;
#else
            return false;
#endif
        }
    }
    public static bool UNITY_IPHONE
    {
        get{
#if UNITY_IPHONE
            return true;
#else
            return false;
#endif
        }
    }
    public static bool UNITY_STANDALONE_WIN
    {
        get
        {
#if UNITY_STANDALONE_WIN
            return true;
#else
            return false;
#endif
        }
    }
    public static bool UNITY_WEBPLAYER
    {
        get
        {
#if UNITY_WEBPLAYER
            return true;
#else
            return false;
#endif
        }
    }
}
}
