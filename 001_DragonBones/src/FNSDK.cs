/*
 * Wraps calls from C# into the Android activity hosting the Unity player, exposing login, payment,
 * chat, social, voice, sharing, file-copy and device-info operations as plain methods on a lazily
 * created shared instance. The constructor looks up the activity once. Every public method then
 * goes through one of two helpers that invoke a Java method by name on that activity, either
 * ignoring the result or returning it typed. When the activity is missing, as on any non-Android
 * platform, or the Java call throws, the helpers log the error and fall back, so callers get
 * false, 0, an empty string or null instead of an exception.
 */
using UnityEngine;

public class FNSdk
{
    /// <summary>
    /// Created on the first read of Instance and reused after that.
    /// </summary>
    private static FNSdk _instance;

    /// <summary>
    /// Holds the activity reference; it stays null off Android or if the lookup threw, which makes
    /// both call helpers skip the call and yield their fallback.
    /// </summary>
    private AndroidJavaObject _staticJavaObject; //fnsdk java

    public int currShareType;

    public static FNSdk Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FNSdk();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Runs the activity lookup for each new object; Instance creates only one, but the constructor
    /// is public, so building one directly repeats the lookup.
    /// </summary>
    public FNSdk()
    {
        InitJavaFunction();
    }
    #region initialize
    /// <summary>
    /// Initialize java function : android only
    /// </summary>
    private void InitJavaFunction()
    {
        // Other platforms skip the lookup entirely, leaving _staticJavaObject null.
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {

                // UnityPlayer's static currentActivity field holds the activity hosting the
                // player, and every Java method below is invoked on that object.
                var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _staticJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (System.Exception e)
            {
                // A failure is only logged, so the object stays null and later calls quietly
                // return their fallbacks.
                Extensions.LogError("InitJavaFunction错误:" + e.StackTrace);
            }
        }
    }
    #endregion

    #region call functions
    /// <summary>
    /// Invokes the named Java method on the activity and returns its result as T. Example:
    /// IsInitFNSuccess on a desktop build finds no activity and returns false without touching
    /// Java.
    /// </summary>
    private T CallReturnFnSdkAndroidFunction<T>(string funname, T defaultValue, params object[] args)
    {
        try
        {
            if (null != _staticJavaObject)
                return _staticJavaObject.Call<T>(funname, args);
        }
        catch (System.Exception e)
        {
            Extensions.LogError(funname + "调用异常" + e.Message + "\n" + e.StackTrace);
        }
        // Reached both when there is no activity and after a logged exception, so the fallback
        // cannot tell these cases apart.
        return defaultValue;
    }

    /// <summary>
    /// Does the same as the returning helper for methods whose result is ignored: with no activity
    /// the call is skipped, and errors are logged, not rethrown.
    /// </summary>
    private void CallFnSdkAndroidFunction(string funname, params object[] args)
    {
        try
        {
            if (null != _staticJavaObject)
                _staticJavaObject.Call(funname, args);
        }
        catch (System.Exception e)
        {
            Extensions.LogError(funname + "调用异常" + e.Message + "\n" + e.StackTrace);
        }
    }
    #endregion

    #region public functions
    public void SetDebug(string isDebug)
    {
        // The flag is sent as a string, not a bool, so the Java method is looked up with a String
        // parameter.
        CallFnSdkAndroidFunction("setDebug", isDebug);
    }

    //清除账号数据
    public void DeleteKeyChain()
    {
        // Does not use the Android activity at all; it forwards to IosSdk.Instance, so its
        // behaviour depends on that class and not on the platform check above.
        IosSdk.Instance.DeleteKeyChain();
    }

    // set android callback unity gameObject name.
    public void SetAndroidCallbackUnityObjectName(string gameObjectName)
    {
        CallFnSdkAndroidFunction("setAndroidCallbackUnityObjectName", gameObjectName);
    }

    //get fn init?
    public bool IsInitFNSuccess()
    {
        // False covers both "not initialised" and "no activity or call failed", and callers cannot
        // tell them apart.
        return CallReturnFnSdkAndroidFunction<bool>("IsInitFNSuccess", false);
    }

    //login
    public void Login()
    {
        CallFnSdkAndroidFunction("FNSDKLogin");
    }

    //switch user
    public void SwitchUser()
    {
        CallFnSdkAndroidFunction("FNSDKSwitchUser");
    }

    //support function
    public bool FNSDKSurportFunc(string funcName)
    {
        // funcName is passed through unchanged; a name the Java side reports as unsupported and a
        // failed call both yield false.
        return CallReturnFnSdkAndroidFunction<bool>("SurportFunc", false, funcName);
    }


    //supprot switch user
    public bool FNSDKSurportSwitchUser()
    {
        return CallReturnFnSdkAndroidFunction<bool>("SupportSwitchUser", false);
    }

    public void InitSupportFuncCallBackUnity()
    {
        CallFnSdkAndroidFunction("initSupportFuncCallBackUnity");
    }

    public void LogToLogCat(string logInfo)
    {
        CallFnSdkAndroidFunction("LogToLogCat", logInfo);
    }

    public void AndroidToast(string msg)
    {
        CallFnSdkAndroidFunction("AndroidToast", msg);
    }

    //下载更新可用空间大小
    public long GetSDCardFreeSize()
    {
        // Zero comes back both from a failed call and off Android, so a zero result does not prove
        // the storage is full.
        return CallReturnFnSdkAndroidFunction<long>("getSDCardFreeSize", 0);
    }

    /// <summary>
    /// copy文件
    /// </summary>
    public void CopyFile(string srcPath, string toPath)
    {
        // Returns nothing; GetCurrentCopyCount and IsCopying query the Java side separately, so
        // any progress has to be read through them.
        CallFnSdkAndroidFunction("copyFile", srcPath, toPath);
    }

    /// <summary>
    /// 已copy的文件大小
    /// </summary>
    public long GetCurrentCopyCount()
    {
        return CallReturnFnSdkAndroidFunction<long>("getCurrentCount", 0);
    }

    /// <summary>
    /// 是否正在copy
    /// </summary>
    public bool IsCopying()
    {
        // A failed call also yields false, which a polling loop would read the same as "not
        // copying".
        return CallReturnFnSdkAndroidFunction<bool>("isCopying", false);
    }

    // get Net Type : none, wifi, 3g
    public string GetNetType()
    {
        // Returns an empty string when unavailable, never null, because that is the fallback
        // passed in.
        return CallReturnFnSdkAndroidFunction<string>("GetNetType", string.Empty);
    }

    //解密代码段
    public byte[] DecryptProcess(byte[] inputBuff)
    {
        // A byte[] is not covariant with object[], so inputBuff goes over as one array argument
        // and is not spread into its elements. The fallback here is null, not an empty array.
        return CallReturnFnSdkAndroidFunction<byte[]>("ProcessDecrypt", null, inputBuff);
    }

    public void LogLoginFinish(string userId)
    {
        CallFnSdkAndroidFunction("LogLoginFinish", userId);
    }

    public void LogSelectServer(string roleLevel, string userName, string serverId)
    {
        CallFnSdkAndroidFunction("LogSelectServer", roleLevel, userName, serverId);
    }

    public void LogCreateRole(string roleId, string roleName, string serverId, string serverName)
    {
        CallFnSdkAndroidFunction("LogCreateRole", roleId, roleName, serverId, serverName);
    }

    public void LogEnterGame(string roleId, string roleName, string roleLevel, string serverId, string serverName)
    {
        CallFnSdkAndroidFunction("LogEnterGame", roleId, roleName, roleLevel, serverId, serverName);
    }

    //统计角色成长
    public void LogRoleLevel(string roleLevel, string serverId)
    {

        CallFnSdkAndroidFunction("LogRoleLevel", roleLevel, serverId);
    }

    /// <summary>
    /// 获得独立渠道ID（如91sdk，hmsdk，取值android chanelfp buildid中的渠道号）
    /// </summary>
    public string GetPlatformId()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetPlatformId", string.Empty);
    }

    /// <summary>
    /// 获得独立渠道标签（如91sdk，hmsdk，取值android chanelfp LOCALES）
    /// </summary>
    public string GetPlatformTag()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetPlatformTag", string.Empty);
    }

    /// <summary>
    /// 获得渠道ID(如91sdk,hmsdk)
    /// </summary>
    public string GetChannelId()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetChannelId", string.Empty);
    }

    /// <summary>
    /// 获得fnsdk渠道ID (取值android chanelfp lc_channel_id中的渠道id)
    /// </summary>
    public string GetFNChannelId()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetFNChannel", string.Empty);
    }

    /// <summary>
    /// 所有渠道"xlsy_CHANNEL_FN"
    /// </summary>
    public string GetRawPlatformId()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetRawPlatformId", string.Empty);
    }

    public void ShowExitDialog()
    {
        CallFnSdkAndroidFunction("ShowExitDialog");
    }

    public void ReleaseSDKAndExitApp()
    {
        CallFnSdkAndroidFunction("ReleaseSDKAndExitApp");
    }

    public void SetReStartAppTime(long time)
    {
        // time is boxed as a long, so the Java method is matched with a long parameter.
        CallFnSdkAndroidFunction("setRestartAppTime", time);
    }



    public void ReStartApp(int duration)
    {
        CallFnSdkAndroidFunction("reStartApp", duration);
    }



    public void ReStartApp2()
    {
        CallFnSdkAndroidFunction("reStartApp2");
    }



    public void OpenNetworkSetting()
    {
        CallFnSdkAndroidFunction("OpenNetworkSetting");
    }

    public void ShowInputEditBox(string[] paras)
    {
        // A string[] converts implicitly to object[], so C# uses paras itself as the argument
        // list. For example, { "a", "b" } arrives as two separate String arguments, not one array.
        CallFnSdkAndroidFunction("showEditBox", paras);
    }

    #region 设备信息

    public string GetDeviceId()
    {
        // The device getters below all return an empty string when the call cannot be made.
        return CallReturnFnSdkAndroidFunction<string>("GetDeviceId", string.Empty);
    }
    public string GetModelName()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetModelName", string.Empty);
    }
    public string GetSimOperator()
    {
        return CallReturnFnSdkAndroidFunction<string>("GetSimOperator", string.Empty);
    }

    #endregion


    public void CheckUpdate()
    {
        CallFnSdkAndroidFunction("CheckAndUpdateVersion");
    }

    public void FNUserSetting()
    {
        CallFnSdkAndroidFunction("FNUserSetting");
    }

    #region voice message

    public void SetVoiceInputTime(int time)
    {
        CallFnSdkAndroidFunction("SetVoiceInputTime", time);
    }

    public void SetVoiceInputBOSTime(int time)
    {
        CallFnSdkAndroidFunction("SetVoiceInputBOSTime", time);
    }

    public void StartVoiceInput(string callbackName, string errorCallbackName, string failCallbackName)
    {
        // The three callback names are only passed on as strings; this call returns nothing.
        CallFnSdkAndroidFunction("StartVoiceMessage", callbackName, errorCallbackName, failCallbackName);
    }

    public void SetVoiceInputVADEnable(bool enable)
    {
        // enable is boxed as a bool, so it maps to a Java boolean parameter.
        CallFnSdkAndroidFunction("SetVoiceInputVADEnable", enable);
    }

    public void StopVoiceInput()
    {
        CallFnSdkAndroidFunction("StopVoiceMessage");
    }

    public void UpLoadVoice(string roleId, string serverId, string callbackName, string errorCallbackName)
    {
        CallFnSdkAndroidFunction("UpLoadVoice", roleId, serverId, callbackName, errorCallbackName);
    }

    public void DownLoadVoice(string serverId, string vcode, string relativeSavePath, string callbackName, string errorCallbackName)
    {
        CallFnSdkAndroidFunction("DownLoadVoice", serverId, vcode, relativeSavePath, callbackName, errorCallbackName);
    }
    #endregion

    #region chat 
    ///点击聊天框里的显示或隐藏聊天好友按钮后回调
    public void ShowChatAddFriendBtn(bool show)
    {
        CallFnSdkAndroidFunction("ShowAddFriendBtn", show);
    }

    ///聊天服务器登录
    public void LoginChatServer(string uid, string uuid, int roleId, string roleName, int serverId, string authData, string avatarUrl, int sex, string address)
    {
        // Arguments go in this exact order, with roleId, serverId and sex as ints, because the
        // Java method is resolved by its name and parameter types.
        CallFnSdkAndroidFunction("LoginChatServer", uid, uuid, roleId, roleName, serverId, authData, avatarUrl, sex, address);
    }

    ///打开(弹幕)窗口
    public void ShowChatDanmuUI()
    {
        CallFnSdkAndroidFunction("ShowChatDanmuUI");
    }

    ///关闭(弹幕)窗口
    public void CloseChatDanmuUI()
    {
        CallFnSdkAndroidFunction("CloseChatDanmuUI");
    }

    ///打开聊天窗口
    public void ShowChatUI(string type)
    {
        CallFnSdkAndroidFunction("ShowChatUI", type);
    }

    /// <summary>
    /// 打开临时聊天窗口
    /// </summary>
    /// <param name="type">default, team, room</param>
    public void ShowTempChatUI(string type, string channelId, string title)
    {
        CallFnSdkAndroidFunction("ShowTempChatUI", type,channelId,title);
    }

    /// <summary>
    /// 关闭临时聊天窗口
    /// </summary>
    public void HideTempChatUI()
    {
        CallFnSdkAndroidFunction("HideTempChatUI");
    }

    //显示指定聊天频道
    public void ShowChatChannelUI(string channel)
    {
        CallFnSdkAndroidFunction("ShowChatChannelUI", channel);
    }

    //关闭聊天窗口
    public void HideChatUI()
    {
        CallFnSdkAndroidFunction("HideChatUI");
    }

    //只关闭UI不释放聊天SDK
    public void HideChatUIKeepCache()
    {
        CallFnSdkAndroidFunction("HideChatUIKeepCache");
    }

    //加入聊天频道
    /// <summary>
    /// 加入聊天频道
    /// </summary>
    /// <param name="channelId">ID：工会帮派房间ID ：id +_1+serverId</param>
    /// <param name="channelName">频道名称：xxxx_serverId</param>
    /// <param name="channelType">频道类型：1.世界 2.工会 3.房间 4.帮派</param>
    public void JoinChatChannel(string channelId, string channelName, string channelType)
    {
        CallFnSdkAndroidFunction("JoinChatChannel", channelId, channelName, channelType);
    }

    public void QuitChatChannel(string channelId)
    {
        CallFnSdkAndroidFunction("QuitChatChannel", channelId);
    }

    public void RenameChatChannel(string channelId, string channelName)
    {
        CallFnSdkAndroidFunction("RenameChatChannel", channelId, channelName);
    }

    public string SendChatClickBtn(string tag, string toId, string chatType, string subType, string desc, string btnText, string ext, bool isLocal)
    {
        // Yields whatever string the Java side returns, or an empty string if the call could not
        // be made or threw.
        string json = CallReturnFnSdkAndroidFunction<string>("SendChatClickBtn", string.Empty, tag, toId, chatType, subType, desc, btnText, ext, isLocal);
        return json;
    }

    public void EnableChatClickBtn(string msgId, bool enable, string disabletext)
    {
        CallFnSdkAndroidFunction("EnableChatClickBtn", msgId, enable, disabletext);
    }

    public void StartPrivateChat(string uuid)
    {
        CallFnSdkAndroidFunction("StartPrivateChat", uuid);
    }

    //订阅聊天室可不做夹层
    public void ShowSocialMainPage()
    {
        CallFnSdkAndroidFunction("ShowSocialMainPage");
    }

    public void HideSocialMainPage()
    {
        CallFnSdkAndroidFunction("HideSocialMainPage");
    }

    public void ShowMainPage(string uuid)
    {
        CallFnSdkAndroidFunction("ShowMainPage", uuid);
    }

    public void HideMainPage()
    {
        CallFnSdkAndroidFunction("HideMainPage");
    }

    public void ShowRelationPage(string uuid)
    {
        CallFnSdkAndroidFunction("ShowRelationPage", uuid);
    }


    public void UpdateSocialInfo(string uuid, string name, int sex, string avatarUrl, int level, string city)
    {
        CallFnSdkAndroidFunction("UpdateSocialInfo", uuid, name, sex, avatarUrl, level, city);
    }

    public void ChangeSocialRelationship(string uuid, string type)
    {
        CallFnSdkAndroidFunction("ChangeSocialRelationship", uuid, type);
    }

    public void UploadSocialPhoto(string filePath, string photoType)
    {
        CallFnSdkAndroidFunction("UploadSocialPhoto", filePath, photoType);
    }

    public void DownloadSocialPhoto(string url, string savePath)
    {
        CallFnSdkAndroidFunction("DownloadSocialPhoto", url, savePath);
    }

    public void GetSocialAlbum(string uuid)
    {
        CallFnSdkAndroidFunction("GetSocialAlbum", uuid);
    }

    public void SetRandomName(string name)
    {
        CallFnSdkAndroidFunction("SetRandomName", name);
    }

    public void GetSocialRelationship(int page, string relationType)
    {
        // page is sent as an int; this call returns nothing to C#.
        CallFnSdkAndroidFunction("GetSocialRelationship", page, relationType);
    }

    public void GetUserIsBlackList(string uuid)
    {
        CallFnSdkAndroidFunction("GetUserIsBlackList", uuid);
    }

    public void GetFetchRankList(string relationShipType, string rankType)
    {
        CallFnSdkAndroidFunction("GetFetchRankList", relationShipType, rankType);
    }

    #endregion



    //位置信息上传停止
    public void UnregisterLocationListener()
    {
        CallFnSdkAndroidFunction("UnregisterLocationListener");
    }

    //分享
    //获取分享活动配置信息
    public void GetShareConfig(string uid, int roleId, string roleName, int roleLevel, int serverId, string serverName)
    {
        // Nothing is returned here; the six values are only forwarded in this order.
        CallFnSdkAndroidFunction("GetShareConfig", uid, roleId, roleName, roleLevel, serverId, serverName);
    }

    //创建分享图片
    public void CombineSharePic(string action, string savePath, string iconPath, string screenShootPath, int score, string roleName)
    {
        CallFnSdkAndroidFunction("CombineSharePic", action, savePath, iconPath, screenShootPath, score, roleName);
    }

    public void CombineSharePic2(string action, string savePath, string iconPath, string screenShootPath, int level, string roleName)
    {
        // Differs from CombineSharePic only in the Java method name and in sending level where
        // that method sends score.
        CallFnSdkAndroidFunction("CombineSharePic2", action, savePath, iconPath, screenShootPath, level, roleName);
    }

    //获取分享方式列表
    public System.Collections.Generic.List<string> GetShareSupportList()
    {
        // Fetches the Java list as a raw object; null here (no activity, a failed call or a Java
        // null) returns null at once.
        AndroidJavaObject javaList = CallReturnFnSdkAndroidFunction<AndroidJavaObject>("GetShareSupportList", null);
        if (null == javaList)
            return null;
        try
        {
            var result = new System.Collections.Generic.List<string>();
            // Reads the list through its size and get methods, so each element costs a separate
            // Java call.
            int size = javaList.Call<int>("size");
            for (int i = 0; i < size; i++)
            {
                // Each element proxy is disposed right after it is read. A Java null element is
                // kept as a null entry, so indices match the Java list.
                using (AndroidJavaObject item = javaList.Call<AndroidJavaObject>("get", i))
                {
                    result.Add(null == item ? null : item.Call<string>("toString"));
                }
            }
            return result;
        }
        catch (System.Exception e)
        {
            Extensions.LogError("GetShareSupportList调用异常" + e.Message + "\n" + e.StackTrace);
        }
        finally
        {
            // Runs on both success and failure, releasing the list reference even after result has
            // been returned.
            javaList.Dispose();
        }
        // Reached only after an exception, giving callers the same null as when the list could not
        // be fetched.
        return null;
    }

    public void SharePhotoToSupportList(string path, string text, string uid, int roleId, string roleName, int serverId, string scene, string action, string fightMode)
    {
        CallFnSdkAndroidFunction("SharePhotoToSupportList", path, text, uid, roleId, roleName, serverId, scene, action, fightMode);
    }
    #endregion

    #region 充值

    public void Pay(string productName,
        string productDesc,
        string price,
        string productCount,
        int rate,
        string productId,
        string coinName,
        string callbackInfo,
        int serverId,
        string roleName,
        int roleId,
        int level)
    {
        // Forwards twelve arguments in declaration order. price and productCount are strings,
        // while rate, serverId, roleId and level are ints, and the Java signature is resolved from
        // these types.
        CallFnSdkAndroidFunction("Pay",
            productName,
            productDesc,
            price,
            productCount,
            rate,
            productId,
            coinName,
            callbackInfo,
            serverId,
            roleName,
            roleId,
            level);
    }
    #endregion
}
