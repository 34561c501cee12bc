/*
 * Holds static startup settings. It parses a key=value config text into a dictionary, derives the
 * cache, version-file, update-list and core-data paths from it, and timestamps startup steps by
 * integer id. InitConfig has to run before the derived path fields are read, because they stay
 * null until then. The CDN base is read from the entry named versionType plus "_cdnres_path".
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GameConfig
{
    public static string REMOTE_VERSION_PATH;
    public static string CACHE_VERSION_PATH;
    public static string REMOTE_UPDATES_PATH;
    public static string GAMECORE_PATH;

    /// <summary>
    /// The timestamp query is computed once when the class initialises, giving each run a distinct
    /// URL.
    /// </summary>
    public static string CONFIG_PATH = "http://cdnres.example/android_cn/config.cfg?t=" + DateTime.Now.ToFileTimeUtc();
    public static string LOCAL_VERSION_PATH = "version";

    public static string CDN_RES_PATH = "http://10.0.4.14:9203/stable/";

    public static string versionType = "stable";

    public static bool useCacheResource = false;
    private static Dictionary<string, string> configs = new Dictionary<string, string>();
    public static bool inited = false;

    private static Dictionary<int, float> schedules = new Dictionary<int, float>();
    public static bool showIcon = true;
    public static bool patchTestMode = false;


    public static bool isTestMember = false;
    public static string VERSION_DEV = "dev";
    public static string VERSION_BETA = "beta";
    public static string VERSION_STABLE = "stable";
    public static bool isTestLogin = false;
    /// <summary>
    /// On Android, dataPath is the APK file, so "!/assets/..." addresses entries inside the
    /// package; FILE_SYMBOL is prefixed to this to form jar-style URLs.
    /// </summary>
    public static readonly string LocalBundlePath = Application.dataPath + "!/assets/Assetbundles/";
    public static readonly string FILE_SYMBOL = "jar:file://";
    public static string LOCAL_GAMECORE_PATH;
    public static string CACHE_PATH;

    public static int SC_GAME_SETUP = 0;//启动
    public static int SC_CHECK_NETWORK = 1;//检查网络
    public static int SC_INIT_LOCAL_VER = 2;//初始化本地函数
    public static int SC_DOWN_REMOTE_CONFIG = 3;//下载远程config
    public static int SC_DOWN_REMOTE_VER = 4;//下载远程版本文件
    public static int SC_CHECK_LOCAL_CACHE = 5;//检查缓存
    public static int SC_COPY_LOCALASSETS_TO_CACHE = 6;//local资源文件copy到缓存
    public static int SC_CHECK_APK_UPDATE = 7;//检查更新
    public static int SC_CHECK_RES_UPDATE = 8;//更新资源
    public static int SC_DOWN_UPDATES_TXT = 9;//检查补丁包

    /// <summary>
    /// 连接CDN地址
    /// </summary>
    public static int SC_DOWN_RES_LIST = 10;


    public static int SC_LOAD_GAMESTART = 11;

    public static void InitConfig(string configText)
    {
        // The flag is set before parsing, and Clear drops any earlier entries, so a second call
        // replaces the config rather than merging with it.
        inited = true;
        configs.Clear();
        StringReader reader = new StringReader(configText);
        string line = string.Empty;
        while ((line = reader.ReadLine()) != null)
        {
            if (!string.IsNullOrEmpty(line))
            {
                // The key is the text before the first '=' and the value is the text up to the
                // second '='. For example, "a=b=c" stores a -> b, and a later duplicate key
                // overwrites the earlier one.
                string[] strs = line.Split('=');
                configs[strs[0]] = strs[1];
                Debug.Log("configs  key = " + configs[strs[0]] + "value = " + strs[1]);
            }
        }

        LOCAL_GAMECORE_PATH = GameConfig.FILE_SYMBOL + GameConfig.LocalBundlePath + "gamecore.data";

        GameConfig.CACHE_PATH = Application.persistentDataPath + GameConfig.GetConfig("cache_path") + "/";
        Debug.Log("CACHE_PATH:" + GameConfig.CACHE_PATH);

        // Example: with versionType "stable", the key read is "stable_cdnres_path". A missing key
        // makes CDN_RES_PATH null, which the concatenations below treat as empty.
        CDN_RES_PATH = GetConfig(versionType + "_cdnres_path");

        GameConfig.REMOTE_VERSION_PATH = CDN_RES_PATH + "/version.cfg" + "?t=" + DateTime.Now.ToFileTimeUtc();
        Debug.Log("REMOTE_VERSION_PATH:" + GameConfig.REMOTE_VERSION_PATH);
        GameConfig.CACHE_VERSION_PATH = CACHE_PATH + "/version.cfg";

        GameConfig.REMOTE_UPDATES_PATH = CDN_RES_PATH + "/updates.cfg" + "?t=" + DateTime.Now.ToFileTimeUtc();
        Debug.Log("REMOTE_UPDATES_PATH:" + GameConfig.REMOTE_UPDATES_PATH);

        GameConfig.GAMECORE_PATH = GameConfig.CACHE_PATH + "/gamecore.data";


    }

    public static string programVer;

    /// <summary>
    /// 设置程序版本号
    /// </summary>
    public static void SetProgramVersion(string ver)
    {
        programVer = ver;
    }

    public static Engine.GameVersion curentResVersion;
    public static Engine.GameVersion curentProgramVersion;

    /// <summary>
    /// 替换参数值
    /// </summary>
    private static string RelpaceParams(string value)
    {
        // If programVer is null, Replace removes each ${ver} token instead of substituting it.
        value = value.Replace("${ver}", programVer);
        return value;
    }

    /// <summary>
    /// 获取config key的值
    /// </summary>
    private static string GetConfig(string key)
    {
        string value = string.Empty;
        // TryGetValue sets value to null when the key is missing, so absent keys yield null, not
        // the empty string assigned above.
        configs.TryGetValue(key, out value);
        return value;
    }

    public static void AddSchedule(int key)
    {
        // Only the first time for each step id is kept; repeats are logged and ignored, so a step
        // recorded twice keeps its earliest time.
        if (schedules.ContainsKey(key))
        {
            Extensions.LogError("重复添加步骤统计" + key);
            return;
        }
        // Stores seconds since startup in real time, unaffected by Time.timeScale.
        schedules[key] = Time.realtimeSinceStartup;
    }

    public static Dictionary<int, float> GetSchedules()
    {
        // Returns the live dictionary, so callers see later additions and can change it.
        return schedules;
    }

    public static Dictionary<int, float>.Enumerator GetSchedulesEnumerator()
    {
        return schedules.GetEnumerator();
    }
}
