/*
 * Drives the startup and hot-update sequence of a Unity game before its real game logic is loaded.
 * Start shows a tip screen, and Update fades it out after about a second, then checks the network
 * and reads the bundled version.txt. It then fetches the remote config and remote version file,
 * and reconciles the bundled, cached and remote program and resource versions. From there the flow
 * may copy bundled assets or Lua files into the cache through FNSdk, or chain-download and unzip
 * resource zips. It ends by adding a GameStarter component. Asynchronous steps hand control back
 * through HttpRequestLoader callbacks or through flags that Update polls every frame.
 */
using System;
using System.IO;
using UnityEngine;
using Engine;
using System.Text;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 游戏主驱动
/// </summary>
public class GameDriver : MonoBehaviour
{
    /// <summary>
    /// Shared by every request step; StartGameDriver destroys it once the game starter has been
    /// added.
    /// </summary>
    private HttpRequestLoader requestLoader;            //资源下载处理
    private string mainTitle = "正在检查资源更新";         //进度条上面的标题

    //版本内容格式A.B.C.D 如2.0.3.1
    private string remoteVersionText;                   //服务端最新版本信息
    private string localVersionText;                    //本地资源包中version.txt文件内容

    private GameVersion localProgramVersion;            //本地程序版本     --GameResources/Program/Program.unity3d
    private GameVersion localResourceVersion;           //本地资源文件版本 --GameResources/Data/AssetBundles/Menu.unity3d
    private GameVersion remoteProgramVersion;           //服务器程序版本
    private GameVersion remoteResourceVersion;          //服务器资源版本   
    private GameVersion cacheProgramVersion;       //用户手机缓存更新目录下程序版本
    private GameVersion cacheResourceVersion;      //用户手机缓存更新目录下资源版本

    /// <summary>
    /// Number of bundled asset files, read from the fourth line of version.txt; Update divides the
    /// SDK's copied-file count by it to get copy progress.
    /// </summary>
    private int localAssetsCount;
    private int localLuaCount;

    private string subTitle;            //进度条下面的子标题
    private float percent;              //当前更新进度
    private bool isAssetsCopying;       //是否正在复制AssetBundles资源到更新目录下
    private bool isLuaCopying;					  //是否正在复制lua文件到更新目录下

    private bool isCheckingNet;         //是否正在检查网络状态

    /// <summary>
    /// Built by UpdateRes from updates.txt lines of the form "from-to"; it maps a resource version
    /// to the version its next patch zip leads to.
    /// </summary>
    private Dictionary<string, string> updateInfos;
    /// <summary>
    /// Ordered list of patch zip URLs that GetDownLoadResPacks builds by following the updateInfos
    /// chain.
    /// </summary>
    private List<string> downLoadResPacks;
    /// <summary>
    /// Set from downLoadResPacks.Count. Both counters feed the "loaded/total" text that Update
    /// shows while downloading.
    /// </summary>
    private int totalResPackCount;  //压缩包需下载总数
    private int resPackLoadedCount;  //压缩包已经下载数

    private bool isDownloading;  //正在下载
    private bool isUnzipFailed;  //资源包解压失败

    //游戏逻辑是否被初始化
    private bool _isInitGameSetup = false;
    //检查网络
    private int delay;

    public GameDriver()
    {
    }

    void Start()
    {
        // Records a progress milestone with GameConfig. Later steps add their own schedule markers
        // in flow order.
        GameConfig.AddSchedule(GameConfig.SC_GAME_SETUP);
        Logger.enableLog = true;
        Debug.Log("<<启动游戏>>");
        gameObject.AddComponent<FNSdkCallbackUnity>();
        Debug.Log("----set call back name" + gameObject.name);
        // The native side calls back into the GameObject with this name, so FNSdkCallbackUnity
        // must live on this same object.
        FNSdk.Instance.SetAndroidCallbackUnityObjectName(name);
        Debug.Log("----set call back name end" + gameObject.name);
        FNSdk.Instance.InitSupportFuncCallBackUnity();
        Debug.Log("----set InitSupportFuncCallBackUnity end");
        requestLoader = gameObject.AddComponent<HttpRequestLoader>();
        Debug.Log("----set HttpRequestLoader end");
        // The UI camera is loaded from Resources and kept across scene loads, so later UI still
        // has a camera after scene switches.
        UnityEngine.Object uiCameraObj = Resources.Load("UICamera");
        GameObject uiCameraInstance = Instantiate(uiCameraObj) as GameObject;
        uiCameraInstance.name = "UICamera";
        GameTools.uiCamera = uiCameraInstance.GetComponent<Camera>();
        DontDestroyOnLoad(uiCameraInstance);
        Debug.Log("----set uiCamera end");

        ShowTips();
    }


    /// <summary>
    /// True from ShowTips until FadeOutcallback. While true, Update only times the tip screen and
    /// skips all update logic.
    /// </summary>
    private bool showSplash = false;
    /// <summary>
    /// Holds the tip start time. It is set to float.MaxValue once the fade is started, so the
    /// elapsed-time test turns negative and the fade is never triggered twice.
    /// </summary>
    private float splashTime = 0;

    private void ShowTips()
    {
        Debug.Log("----ShowTips");
        showSplash = true;
        splashTime = Time.realtimeSinceStartup;
        // Shows the loading UI with an empty title and zero progress, with the tip background over
        // it. The real progress view appears only after the fade.
        DefaultUI.ShowLoading(string.Empty, string.Empty, 0, false, false);
        DefaultUI.ShowTipBg(true);
        DefaultUI.ShowLoadingBg(false);
        Debug.Log("----end");
    }

    /// <summary>
    /// Runs when the tip fade finishes. It swaps the backgrounds and starts the real pipeline
    /// through CheckRunEnvironment.
    /// </summary>
    private void FadeOutcallback()
    {
        Debug.Log("----FadeOutcallback");
        DefaultUI.ShowTipBg(false);
        DefaultUI.ShowLoadingBg(true);
        showSplash = false;
        CheckRunEnvironment();
    }

    void Update()
    {
        if (showSplash)
        {
            // realtimeSinceStartup ignores timeScale, so the one-second tip time holds even if the
            // game is paused.
            if (Time.realtimeSinceStartup - splashTime > 1)
            {
                DefaultUI.StartTipBgFadeOut(0.5f, FadeOutcallback);
                splashTime = float.MaxValue;
            }
        }
        else
        {
            // If the player leaves the Wi-Fi prompt open and Wi-Fi later connects, the prompt is
            // closed and the download starts without waiting for a button press.
            if (isCheckingNet)
            {
                delay++;
                if (delay > 10)
                {
                    delay = 0;
                    if ("wifi".Equals(FNSdk.Instance.GetNetType().ToLower()))
                    {
                        isCheckingNet = false;
                        DefaultUI.CloseAlert();
                        UpdateRes();
                    }
                }
            }
            if (!_isInitGameSetup)
            {
                if (isAssetsCopying)
                {
                    // The copy runs natively. Progress is the copied count over the count from
                    // version.txt; for example, 150 of 600 files gives 0.25.
                    var currentCount = (float)FNSdk.Instance.GetCurrentCopyCount();
                    percent = currentCount / localAssetsCount;
                    if (!FNSdk.Instance.IsCopying())
                    {
                        isAssetsCopying = false;
                        // The cache version file is written only after the copy finishes. If the
                        // copy is interrupted, no cache version is recorded and the next run
                        // treats the cache as absent.
                        FileTools.WriteText(GameConfig.CACHE_VERSION_PATH, localVersionText);
                        UpdateGameApk();
                    }
                }
                if (isLuaCopying)
                {
                    if (!FNSdk.Instance.IsCopying())
                    {
                        Debug.Log("复制lua文件完成,用时" + (Time.realtimeSinceStartup - copyTime));
                        isLuaCopying = false;
                        // Writing version.cfg marks the Lua copy as complete. CheckGameHasCacheRes
                        // deletes a Lua folder that lacks this file.
                        WriteLuaFileVersion(localResourceVersion);
                        StartCoroutine(StartGameDriver());
                    }
                }
                if (isDownloading)
                {
                    // updateStr's {0} gets "loaded/total", and {1} and {2} get the downloaded and
                    // total sizes divided by 1024 to show KB. The version suffix added in
                    // UpdateRes is shown as well.
                    DefaultUI.ShowLoadingSubTitle(string.Format(updateStr, resPackLoadedCount + "/" + totalResPackCount, requestLoader.DownloadSize / 1024, requestLoader.FileSize / 1024));
                }
                else
                {
                    // While a single request is running, the loader's own progress is shown.
                    // Otherwise the percent last stored by SetLoading is shown.
                    if (requestLoader.IsLoading)
                    {
                        DefaultUI.ShowLoading(mainTitle, subTitle, requestLoader.Progress, true, true);
                    }
                    else
                    {
                        DefaultUI.ShowLoading(mainTitle, subTitle, percent, true, true);
                    }
                }
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    FNSdk.Instance.ShowExitDialog();
                }
            }
        }
    }

    /// <summary>
    /// 检查运行环境：网络检查
    /// </summary>
    void CheckRunEnvironment()
    {
        // Only network reachability is checked here. With no connection the player can retry,
        // which re-enters this method, or quit.
        Debug.Log("<<检查游戏运行所需要硬件和软件环境>>");
        GameConfig.AddSchedule(GameConfig.SC_CHECK_NETWORK);
        //检测网络服务
		if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //无网络
            DefaultUI.ShowAlert("无法连接网络，请检查网络设置", MyButton.ButtonType.OKAndCancel, delegate (MyButton btn)
            {
                if (btn.p_MyButtonType == MyButton.ButtonType.OK)
                {
                    CheckRunEnvironment();
                }
                else
                {
                    ExitGame();
                }
            }, "重新连接", "退出游戏", "提示");
        }
        else
        {
            InitGameConfig();
        }
    }
    /// <summary>
    /// 初始化版本配置
    /// </summary>
    void InitGameConfig()
    {
        Debug.Log("<<初始化版本配置>>");
        // SetLoading only stores the title, subtitle and percent. Update pushes them to the UI on
        // the next frame.
        SetLoading(string.Empty, "正在获取游戏配置信息", 0);

        //开始加载本地服务器配置文件
        try
        {
            GameConfig.AddSchedule(GameConfig.SC_INIT_LOCAL_VER);
            // version.txt is read line by line as key=value pairs in a fixed order: program
            // version, resource version, asset count, Lua count and build type. A sixth line is
            // read and discarded. Each value is taken from the text after the first '='.
            TextAsset version = Resources.Load(GameConfig.LOCAL_VERSION_PATH) as TextAsset;
            localVersionText = version.text;
            StringReader reader = new StringReader(localVersionText);
            localProgramVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);    //加载程序版本
            localResourceVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);   //加载资源版本
            localAssetsCount = int.Parse(reader.ReadLine().Split('=')[1]);          //加载文件数
            localLuaCount = int.Parse(reader.ReadLine().Split('=')[1]);          //lua文件数
            GameConfig.versionType = reader.ReadLine().Split('=')[1]; //加载构建类型
            // An admin.txt file in persistent data overrides the build type read from version.txt
            // and forces the beta type.
            if (FileTools.IsExistFile(Application.persistentDataPath + "/admin.txt"))
            {
                GameConfig.versionType = GameConfig.VERSION_BETA;
            }
            reader.ReadLine();
            AppPerMonitoring.Instance.game_version = localResourceVersion.ToString();
        }
        catch (Exception ex)
        {
            Extensions.LogError("解析本地配置信息出错：", ex);
            Debug.LogError("123", null);
        }
        string names = GameConfig.CONFIG_PATH;
        GameConfig.AddSchedule(GameConfig.SC_DOWN_REMOTE_CONFIG);
        Debug.Log("加载配置文件" + names);
        //开始加载服务器配置文件
        requestLoader.Request(names, delegate()
        {
            Debug.Log("配置文件加载完成");
            string content = Encoding.Default.GetString(requestLoader.FileData);
            GameConfig.InitConfig(content);
            //开始检测远程版本
            GetGameVersions();
        }, null, delegate()
        {
            // The status code is shown in brackets only when it is not 200. For example, a 404
            // gives "...加载失败[404]！".
            string address = (int)requestLoader.statusCode == 200 ? string.Empty : "[" + requestLoader.statusCode + "]";
            DefaultUI.ShowAlert("网络异常导致配置文件加载失败" + address + "！", MyButton.ButtonType.OK, delegate (MyButton btn){
                ExitGame();
            }, "退出游戏", string.Empty, "提示");

            // Each failure point sends its own numeric APM code with a message. Config load
            // failure uses 1000, and later steps use 1001 to 1006.
            AppPerMonitoring.Instance.SendApm(1000, "网络异常导致配置文件加载失败");
        }, 10000, false);
    }
    /// <summary>
    /// 获取游戏远程版本
    /// </summary>
    void GetGameVersions()
    {
        Debug.Log("<<获取游戏当前最新程序版本和资源版本>>");
        GameConfig.AddSchedule(GameConfig.SC_DOWN_REMOTE_VER);
        SetLoading(string.Empty, "正在检查游戏资源更新", 0);
        requestLoader.Request(GameConfig.REMOTE_VERSION_PATH, delegate()
        {
            try
            {
                Debug.Log("远程版本文件加载完成");
                remoteVersionText = System.Text.Encoding.Default.GetString(requestLoader.FileData);
                StringReader reader = new StringReader(remoteVersionText);
                // Only the first two lines of the remote version file are used, as program and
                // resource versions. A malformed file throws inside this try, which shows an exit
                // alert.
                remoteProgramVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);
                remoteResourceVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);
                Debug.Log("资源更新测试模式:" + GameConfig.patchTestMode);
                GameConfig.SetProgramVersion(remoteProgramVersion.ToString());
                //读取缓存目录下的版本信息
                if (FileTools.IsExistFile(GameConfig.CACHE_VERSION_PATH))
                {
                    // The cache version file has the same first-two-lines layout, written either
                    // as a copy of the bundled version.txt or by StartGameDriver.
                    string cacheVersionText = FileTools.FileToString(GameConfig.CACHE_VERSION_PATH);
                    ParseVersion(cacheVersionText, out cacheProgramVersion, out cacheResourceVersion);
                    Debug.Log("cacheProgramVersion = " + cacheProgramVersion);
                    if (cacheProgramVersion.ToString() == "2.0.3.2" && cacheResourceVersion.IsZero())
                    {
                        cacheResourceVersion = GameVersion.Create("2.0.3.2");
                    }
                }
                CheckGameHasCacheRes();
            }
            catch (Exception ex)
            {
                Extensions.LogError(GameConfig.REMOTE_VERSION_PATH + "解析出错" + ex.Message + "\n" + ex.StackTrace);
                DefaultUI.ShowAlert("资源更新检测出现错误[" + ex.Message + "]！", MyButton.ButtonType.OK, delegate (MyButton btn){
                    ExitGame();
                }, "退出游戏", string.Empty, "提示");
                AppPerMonitoring.Instance.SendApm(1002, "版本文件解释失败");
            }
        }, null, delegate()
        {
            string address = (int)requestLoader.statusCode == 200 ? string.Empty : "[" + requestLoader.statusCode + "]";
            DefaultUI.ShowAlert("网络异常导致版本文件加载失败" + address + "！", MyButton.ButtonType.OK, delegate (MyButton btn){
                ExitGame();
            }, "退出游戏", string.Empty, "提示");

            AppPerMonitoring.Instance.SendApm(1001, "网络异常导致版本文件加载失败");
        }, 10000, false);
    }
    /// <summary>
    /// 检查游戏是否含有cacheRes缓存资源
    /// </summary>
    void CheckGameHasCacheRes()
    {
        // A Lua cache folder without version.cfg is deleted. version.cfg is written only after a
        // Lua copy or a full download completes, so its absence marks an unfinished Lua cache.
        if (FileTools.IsExistDirectory(GameConfig.CACHE_PATH + "Lua/") && !FileTools.IsExistFile(GameConfig.CACHE_PATH + "Lua/version.cfg"))
        {
            FileTools.DeleteDirectory(GameConfig.CACHE_PATH + "Lua/", null);
        }
        Debug.Log("<<检查程序是否是第一次运行游戏，本地是否有缓存资源>>");
        GameConfig.AddSchedule(GameConfig.SC_CHECK_LOCAL_CACHE);
        // The cache is assumed to be used unless the branches below find no usable cache.
        GameConfig.useCacheResource = true;
        DefaultUI.ShowLoadingVersionTips(true);
        if (cacheResourceVersion != null)
        {
            DefaultUI.SetLoadingVersionTips("当前版本号:" + cacheResourceVersion);
            if (localResourceVersion > cacheResourceVersion)
            {
                Debug.Log("本地APK下的资源版本比缓存的版本高，删除本地缓存的资源目录");
                SetLoading(string.Empty, "正在移除低版本游戏资源", 1);
                FileTools.DeleteDirectory(GameConfig.CACHE_PATH, null);
                cacheProgramVersion = null;
                cacheResourceVersion = null;
            }
            else if (!localResourceVersion.IsZero())
            {
                // The cache is kept. If the remote program is newer, bundled assets are copied
                // into the cache and control returns; Update resumes the flow when the copy
                // finishes.
                if (CheckHasApkUpdate())
                {
                    CopyAssetsToCache();
                    return;
                }
            }
        }
        if (cacheResourceVersion == null)
        {
            DefaultUI.SetLoadingVersionTips("当前版本号:" + localResourceVersion);
            GameConfig.useCacheResource = false;
            // With no cache, a zero bundled resource version means no usable resources exist at
            // all, so the player can only quit.
            if (localResourceVersion.IsZero())
            {
                DefaultUI.ShowAlert("缺失游戏运行所需要的资源，请到官网下载最新完整安装包！", MyButton.ButtonType.OK, delegate (MyButton btn){
                    ExitGame();
                }, "退出游戏", string.Empty, "提示");
                return;
            }
            else
            {
                if (CheckHasApkUpdate())
                {
                    CopyAssetsToCache();
                    return;
                }
            }
        }
        // Reached when no asset copy was started. The flow moves straight to the program and
        // resource update checks.
        UpdateGameApk();
    }
    /// <summary>
    /// 检查是否有Apk更新
    /// </summary>
    private bool CheckHasApkUpdate()
    {
        Debug.Log("localPro ver:" + localProgramVersion + " remotePro ver:" + remoteProgramVersion);
        // The check compares only program versions through GameVersion's ordering. The platform
        // update call is made here, and the caller decides to copy assets.
        if (localProgramVersion < remoteProgramVersion)
        {
            Debug.Log("need update program");
            IosSdk.Instance.CheckUpdate();
            return true;
        }
        return false;
    }
    /// <summary>
    /// 复制本地资源到.cache目录下
    /// </summary>
    protected void CopyAssetsToCache()
    {
        // The free space is compared with sdcard_freesize, which the alert shows with an "M" unit.
        // If space is short, the game can only exit.
        long freesize = FNSdk.Instance.GetSDCardFreeSize();//获得SD卡剩余空间
        if (freesize < sdcard_freesize)
        {
            DefaultUI.ShowAlert("储存空间不足" + sdcard_freesize + "M，请释放空间后，再进行游戏！", MyButton.ButtonType.OK, delegate (MyButton btn){
                ExitGame();
            }, "退出游戏", string.Empty, "提示");
            AppPerMonitoring.Instance.SendApm(1003, "热更新时储存空间不足 当前空间:" + freesize + "MB");
            return;
        }

        GameConfig.useCacheResource = true;
        GameConfig.AddSchedule(GameConfig.SC_COPY_LOCALASSETS_TO_CACHE);
        FileTools.CreateDirectory(GameConfig.CACHE_PATH);
        Debug.Log("正在准备游戏资源");
        SetLoading(string.Empty, "正在准备更新", 1);
        // The copy is asynchronous. This flag makes Update poll FNSdk until IsCopying is false,
        // then write the cache version file and call UpdateGameApk.
        isAssetsCopying = true;
        FNSdk.Instance.CopyFile("Assetbundles", GameConfig.CACHE_PATH);//分解成copy本地的Assetbundles
        // cacheResourceVersion is set at once, so later comparisons treat the cache as already
        // holding the bundled resource version.
        cacheResourceVersion = localResourceVersion;
    }

    protected void CopyLuaFileToCache()
    {
        // copyTime is used only for the duration logged when Update sees the Lua copy finish.
        copyTime = Time.realtimeSinceStartup;
        Debug.Log("复制lua文件");
        SetLoading(string.Empty, "正在准备游戏资源", 1);
        isLuaCopying = true;
        FileTools.CreateDirectory(GameConfig.CACHE_PATH);
        // Lua files are copied into a Lua subfolder of the cache. Update then writes version.cfg
        // and starts the game driver.
        FNSdk.Instance.CopyFile("Assetbundles/Lua", GameConfig.CACHE_PATH + "Lua");
    }
    /// <summary>
    /// 解析版本号
    /// </summary>
    /// <param name="content">文本内容</param>
    /// <param name="programVersion">out程序版本</param>
    /// <param name="resourceVersion">out资源版本</param>
    void ParseVersion(string content, out GameVersion programVersion, out GameVersion resourceVersion)
    {
        StringReader reader = new StringReader(content);
        // Like the version.txt parsing, this throws if either of the first two lines is missing or
        // has no '='. The caller's try block catches it.
        programVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);
        resourceVersion = GameVersion.Create(reader.ReadLine().Split('=')[1]);
    }
    /// <summary>
    /// 更新游戏程序
    /// </summary>
    void UpdateGameApk()
    {
        Debug.Log("<<检查程序更新>>");
        GameConfig.AddSchedule(GameConfig.SC_CHECK_APK_UPDATE);
        // The platform update check runs, and the flow then goes on straight to the resource check
        // without waiting for its result.
        FNSdk.Instance.CheckUpdate();
        UpdateGameRes();
    }
    /// <summary>
    /// 根据本地与服务端的版本号来更新游戏资源
    /// </summary>
    void UpdateGameRes()
    {
        GameConfig.AddSchedule(GameConfig.SC_CHECK_RES_UPDATE);
        Debug.Log("<<检查资源更新>>");
        Debug.Log("<<进入更新逻辑判断>>");
        // The starting version is the cache version when a cache exists, otherwise the bundled
        // version. Only an older start version triggers a download of the remote updates list.
        if (cacheResourceVersion != null)
        {
            Debug.Log("cache Res ver : " + cacheResourceVersion + " romote Res ver : " + remoteResourceVersion);
            if (cacheResourceVersion < remoteResourceVersion)
            {
                Debug.Log("本地缓存目录下的资源版本比最新资源版本低更新资源包");
                SetLoading(string.Empty, "正在获取资源更新列表", 1);
                GameConfig.AddSchedule(GameConfig.SC_DOWN_UPDATES_TXT);
                // The cache directory must exist before the patch zips are unzipped into it.
                FileTools.CreateDirectory(GameConfig.CACHE_PATH);
                requestLoader.Request(GameConfig.REMOTE_UPDATES_PATH, OnLoadUpdatesFileComplete, null, delegate(){
                    DefaultUI.ShowAlert("下载更新文件列表失败！", MyButton.ButtonType.OK, delegate (MyButton btn){
                        ExitGame();
                    }, "退出游戏", string.Empty, "提示");
                    AppPerMonitoring.Instance.SendApm(1004, "下载更新文件列表失败");
                }, 10000, false);
                return;
            }
        }
        else
        {
            Debug.Log("local Res ver : " + localResourceVersion + " romote Res ver : " + remoteResourceVersion);
            if (localResourceVersion < remoteResourceVersion)
            {
                Debug.Log("本地APK目录下的资源版本比最新资源版本低更新资源包");
                SetLoading(string.Empty, "正在获取资源更新列表", 1);
                GameConfig.AddSchedule(GameConfig.SC_DOWN_UPDATES_TXT);
                requestLoader.Request(GameConfig.REMOTE_UPDATES_PATH, OnLoadUpdatesFileComplete, null, delegate(){
                    DefaultUI.ShowAlert("下载更新文件列表失败！", MyButton.ButtonType.OK, delegate (MyButton btn){
                        ExitGame();
                    }, "退出游戏", string.Empty, "提示");
                    AppPerMonitoring.Instance.SendApm(1004, "下载更新文件列表失败");
                }, 10000, false);
                return;
            }
        }
        // With no resource download needed, Lua files are copied only if the cache has none or
        // they are older than the bundled resources.
        if (NeedCopyLuaFile())
        {
            CopyLuaFileToCache();
        }
        else
        {
            StartCoroutine(StartGameDriver());
        }
    }

    bool NeedCopyLuaFile()
    {
        if (FileTools.IsExistFile(GameConfig.CACHE_PATH + "Lua/version.cfg"))
        {
            var versionText = FileTools.FileToString(GameConfig.CACHE_PATH + "Lua/version.cfg");
            // version.cfg holds one "Version=x" line. The text after '=' is parsed, and a missing
            // file means a copy is needed.
            var vers = versionText.Split('=')[1];
            var cacheLuaVersion = GameVersion.Create(vers);
            Debug.Log("Cache Lua Version = " + cacheLuaVersion);
            Debug.Log("Local Resource Version = " + localResourceVersion);
            return cacheLuaVersion < localResourceVersion;
        }
        return true;
    }

    void WriteLuaFileVersion(GameVersion version)
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("Version=" + version.ToString());
        FileTools.WriteText(GameConfig.CACHE_PATH + "Lua/version.cfg", builder.ToString());
    }
    /// <summary>
    /// 启动游戏驱动类
    /// </summary>
    IEnumerator StartGameDriver()
    {
        GameConfig.AddSchedule(GameConfig.SC_LOAD_GAMESTART);
        SetLoading(string.Empty, "正在初始化游戏配置", 0);
        Debug.Log("初始化游戏配置");
        GameConfig.curentProgramVersion = localProgramVersion;
		// A BundleVersion.xml in the cache means cached resources are in use. The current resource
		// version becomes the cache version, and the cache version file is rewritten in the
		// two-line format that ParseVersion reads.
		if (FileTools.IsExistFile(GameConfig.CACHE_PATH + "/BundleVersion.xml"))
		{
			GameConfig.curentResVersion = cacheResourceVersion;
			//最后重写version.txt文件
			StringBuilder content = new StringBuilder();
			content.AppendLine("Program=" + GameConfig.curentProgramVersion);
			content.AppendLine("Resources=" + GameConfig.curentResVersion);
			FileTools.WriteText(GameConfig.CACHE_VERSION_PATH, content.ToString());
			Debug.Log("资源包下载完成后，更新version.txt文件");
		}
		else
		{
			GameConfig.curentResVersion = localResourceVersion;
		}
        try
        {
            // The starter type is looked up by name at runtime. If it is not found, no component
            // is added, but setup is still marked done and the loader is destroyed.
            Type driverClassType = GameTools.GetTypeByName("GameStarter");
            Debug.Log("---------------t = " + (driverClassType != null ? driverClassType.Name : "null"));
            if (driverClassType != null)
            {
                gameObject.AddComponent(driverClassType);
            }
            _isInitGameSetup = true;
            UnityEngine.Object.Destroy(requestLoader);        //销毁HttpRequestLoader类组件
        }
        catch (Exception ex)
        {
            Extensions.LogError("初始化启动器报错" + ex.Message + "\n" + ex.StackTrace);
        }

        // The coroutine has no real yield, so StartCoroutine runs the whole body at once.
        yield break;
    }
    /// <summary>
    /// 本地更新.txt文件读取完成
    /// </summary>
    void OnLoadUpdatesFileComplete()
    {
        // The download starts right away on Wi-Fi. On any other network it waits for the player,
        // while Update keeps polling for Wi-Fi.
        if("wifi".Equals(FNSdk.Instance.GetNetType().ToLower()))
        {
            UpdateRes();
        }
        else
        {
            isCheckingNet = true;
            DefaultUI.ShowAlert("推荐使用Wifi下载，检测到您当前Wifi还未打开或连接，仍要继续下载吗？", MyButton.ButtonType.OKAndCancel, delegate (MyButton btn)
            {
                if (btn.p_MyButtonType == MyButton.ButtonType.OK)
                {
                    isCheckingNet = false;
                    UpdateRes();
                }
                else if (btn.p_MyButtonType == MyButton.ButtonType.Cancel)
                {
                    Application.Quit();
                }
            }, "确定", "取消", "提示");
        }
    }

    string updateStr = "正在下载  {0} {1}/{2}KB";
    uint sdcard_freesize = 350;
    void UpdateRes()
    {
        #region 获取匹配后下载资源的列表

        try
        {
            if (cacheResourceVersion == null)
            {
                // The version text is appended to the format string, so it appears after the size
                // figures in every download subtitle.
                updateStr += "最新：" + remoteResourceVersion + "当前：" + localResourceVersion;
            }
            else
            {
                updateStr += "最新：" + remoteResourceVersion + "当前：" + cacheResourceVersion;
            }

            updateInfos = new Dictionary<string, string>();
            //获取更新列表
            StringReader sr = new StringReader(System.Text.Encoding.Default.GetString(requestLoader.FileData));
            string line = string.Empty;
            while ((line = sr.ReadLine()) != null)
            {
                // Only lines that split into exactly two parts on '-' are kept. A repeated start
                // version keeps the last line's target.
                string[] kvs = line.Split('-');
                if (kvs.Length == 2)
                {
                    updateInfos[kvs[0]] = kvs[1];
                }
            }

            string startVersion = cacheResourceVersion != null ? cacheResourceVersion.ToString() : localResourceVersion.ToString();   //获取下载资源包中起始最小的版本那个版本开始加载
            string endVersion = remoteResourceVersion.ToString();

            downLoadResPacks = new List<string>();
            GetDownLoadResPacks(startVersion, endVersion, downLoadResPacks); //获取最终排序后的需要下载的包的列表

            Debug.Log("开始加载更新资源包startversion：" + startVersion + " endversion：" + endVersion);
            //填充下载更新包列表并开始下载
            totalResPackCount = downLoadResPacks.Count;
            // The counter starts at 1, so the subtitle shows the pack that is currently
            // downloading. For example, "1/3" appears while the first of three zips loads.
            resPackLoadedCount = 1;

            isDownloading = true;
            SetLoading(string.Empty, "正在更新游戏资源(" + resPackLoadedCount + "/" + totalResPackCount + ")", 1);

            GameConfig.AddSchedule(GameConfig.SC_DOWN_RES_LIST);
            // The loader downloads the URLs in list order. It calls OnPerPackResLoadComplete after
            // each zip and OnLoadAllPackResComplete at the end, or OnLoadPackResError on failure.
            requestLoader.RequestList(downLoadResPacks, OnLoadAllPackResComplete, OnPerPackResLoadComplete, OnLoadPackResError, 10000, true);
        }
        catch (Exception ex)
        {
            Extensions.LogError("updates.txt处理出错" + ex.Message);
            AppPerMonitoring.Instance.SendApm(1005, "下载热更新文件失败 当前版本:" + (cacheResourceVersion != null ? cacheResourceVersion.ToString() : localResourceVersion.ToString()));
        }

        #endregion
    }
    //获取所有需要下载的accpack包
    private void GetDownLoadResPacks(string fromVersion, string endVersion, List<string> downloadList)
    {
        // The walk follows version links from fromVersion to endVersion. For example, with entries
        // 1.0.1→1.0.2 and 1.0.2→1.0.3, going from 1.0.1 to 1.0.3 yields the zips "1.0.1_1.0.2.zip"
        // and then "1.0.2_1.0.3.zip" under the CDN path.
        if (updateInfos != null)
        {
            string nextVersion;
            updateInfos.TryGetValue(fromVersion, out nextVersion);

            // If there is no link for the current version, the walk stops and whatever was
            // collected so far is downloaded. It may fall short of endVersion, or be empty.
            if (nextVersion != null)
            {
                downloadList.Add(GameConfig.CDN_RES_PATH + fromVersion + "_" + nextVersion + ".zip");

                if (nextVersion != endVersion)
                {
                    GetDownLoadResPacks(nextVersion, endVersion, downloadList);
                }
            }
        }
    }

    //下载所有压缩包资源完成
    void OnLoadAllPackResComplete()
    {
        // After an unzip failure the exit alert is already showing, so the game is not started.
        if (isUnzipFailed)
        {
            return;
        }
        isDownloading = false;
        resPackLoadedCount = 0;
        totalResPackCount = 0;
        // The cache is now at the remote version. Writing the Lua version marks the downloaded Lua
        // files as current, so no bundled Lua copy is done this run.
        cacheResourceVersion = remoteResourceVersion;
        WriteLuaFileVersion(remoteResourceVersion);
        DefaultUI.SetLoadingVersionTips("当前版本号:" + cacheResourceVersion);
        StartCoroutine(StartGameDriver());
    }

    //下载一个资源包完成
    void OnPerPackResLoadComplete()
    {
        try
        {

            resPackLoadedCount++;
            SetLoading(string.Empty, "正在解压资源....", 0);

            // The zip is unzipped over the parent of the cache folder, so paths inside the archive
            // are relative to that folder. The zip file is deleted after it is extracted.
            using (FileStream fileStream = File.OpenRead(requestLoader.LocalFilePath))
            {
                string savePath = GameConfig.CACHE_PATH.Replace("Assetbundles/", string.Empty);
                Debug.Log("解压到路径" + savePath);
                ZipHelper.UnZip(fileStream, savePath, string.Empty, true);
                FileTools.DeleteFile(requestLoader.LocalFilePath);
            }
            SetLoading(string.Empty, "正在更新游戏资源(" + resPackLoadedCount + "/" + totalResPackCount + ")", 1);
        }
        catch (Exception ex)
        {
            Extensions.LogError("单个资源包文件处理出错[" + requestLoader.CurrentUrl + "]" + ex.Message);
            AppPerMonitoring.Instance.SendApm(1006, "解压热更新文件失败:" + requestLoader.CurrentUrl);            
            // The flag makes only the first failing pack show the alert, and it also stops
            // OnLoadAllPackResComplete from starting the game.
            if (!isUnzipFailed)
            {
                isUnzipFailed = true;
                DefaultUI.ShowAlert("资源包解压失败，请退出重试", MyButton.ButtonType.OK, delegate (MyButton btn){
                    ExitGame();
                }, "退出游戏", string.Empty, "提示");
            }
        }

    }

    void OnLoadPackResError()
    {
        DefaultUI.ShowAlert("网络不稳定，资源包更新失败，请退出重试", MyButton.ButtonType.OK, delegate (MyButton btn){
            ExitGame();
        }, "退出游戏", string.Empty, "提示");
        AppPerMonitoring.Instance.SendApm(1005, "下载热更新文件失败 当前版本:" + (cacheResourceVersion != null ? cacheResourceVersion.ToString() : localResourceVersion.ToString()));

    }
    /// <summary>
    /// Values are only stored here. Update reads them each frame until the game starter takes over;
    /// percent defaults to 1.
    /// </summary>
    void SetLoading(string mainTitle, string subTitle, float percent = 1)
    {
        this.mainTitle = mainTitle;
        this.subTitle = subTitle;     //对应 public void ShowLoading(string title, string value, float updateValueFloat, bool reverse = false, bool smooth = false)   value参数
        this.percent = percent;
    }

    private void ExitGame()
    {
        Application.Quit();
    }
    private float copyTime;
}
