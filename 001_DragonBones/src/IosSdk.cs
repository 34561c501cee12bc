/*
 * Exposes native iOS plugin functions to Unity C# code through a lazily created shared instance.
 * Most public methods log a marker, compare Application.platform with IPhonePlayer and,
 * off-device, return a neutral default (nothing, false, 0 or String.Empty) without touching native
 * code. On an iOS player they pass their arguments unchanged, in the same order, to a private
 * extern of matching shape bound to a statically linked symbol. Void wrappers such as
 * GetSocialAlbum or Pay hand nothing back to C#, so whatever they fetch or report is not delivered
 * through this class.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;


internal class IosSdk
{
	/// <summary>
	/// Holds the single shared object; stays null until Instance is first read, and is never reset
	/// afterwards.
	/// </summary>
	private static IosSdk _instance;

	public static IosSdk Instance {
		get {
			// The object is built on the first read of Instance, and every later read returns that
			// same reference.
			if (_instance == null) {
				_instance = new IosSdk ();
			}
			return _instance;
		}
	}

	//debug模式
	public void SetDebug(string isDebug)
	{
		Debug.Log ("----ios - SetDebug");
		// The early return keeps the editor and other platforms away from the "__Internal" entry
		// points, which resolve against code linked into the iOS player build.
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The flag is passed as a string exactly as received; no parsing to a boolean happens on
		// the C# side.
		_SetDebug (isDebug);
		Debug.Log ("----ios - SetDebug end");
	}

	public void DeleteKeyChain()
	{
		Debug.Log ("ios sdk delete key chain");
		// Forwards straight to the native entry point, and logs before the call rather than after
		// it.
		_DeleteKeyChain ();
	}

	//IOS 设置回调的Game Object
	public void  SetIOSCallbackUnityObjectName(string gameObjectName)
	{
		Debug.Log ("----ios - SetIOSCallbackUnityObjectName");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The name is handed over as-is; the C# side does not check that a GameObject with this
		// name exists.
		_SetIOSCallbackUnityObjectName (gameObjectName);
		Debug.Log ("----ios - SetIOSCallbackUnityObjectName end");
	}

	/// <summary>
	/// sdk初始化，调用游戏客户端统一接口SDKLogin.GetInstance() 间接调用，不直接调用此方法
	/// </summary>
	public void SdkInit()
	{
		Debug.Log ("----ios - SdkInit");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Native initialisation is started here; IsInitSDKSuccess is the query this class offers
		// for reading its state afterwards.
		_Init ();
		Debug.Log ("----ios - SdkInit end");
	}

	/// <summary>
	/// 进入游戏账号处理
	/// </summary>
	public void Login()
	{
		Debug.Log ("----ios - Login");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_Login ();
		Debug.Log ("----ios - Login end");
	}

	public bool IsInitSDKSuccess()
	{
		Debug.Log ("----IsInitFNSuccess - Login");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			// Off-device this reports false, so any caller gating work on initialisation treats
			// the editor as not initialised.
			return false;
		}
		// This "end" line is written before the native query runs, so seeing it in the log does
		// not mean the query has returned.
		Debug.Log ("----IsInitFNSuccess - Login end");
		return _IsInitSDKSuccess ();
	}

	/// <summary>
	/// 切换账号
	/// </summary>
	public void SwitchUser()
	{
		Debug.Log ("----ios - SwitchUser ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Returns nothing; whether switching is available at all is asked separately through
		// IosSDKSurportSwitchUser.
		_SwitchUser ();
		Debug.Log ("----ios - SwitchUser end");
	}

	public bool IosSDKSurportFunc(string funcName)
	{
		Debug.Log ("----ios - IosSDKSurportFunc ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return false;
		}
		return false;
	}

	/// <summary>
	/// sdk平台是否支持sdk切换账号
	/// 具体调用： SDKLogin.GetInstance().IosSDKSurportSwitchUser
	/// </summary>
	/// <returns><c>true</c>, if SD ksurport switch user was swifted, <c>false</c> otherwise.</returns>
	public bool IosSDKSurportSwitchUser() {
		Debug.Log ("----ios - IosSDKSurportSwitchUser ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return false;
		}
		// The answer comes directly from the native side with no caching, so each call crosses
		// into native code again.
		return _IosSDKSurportSwitchUser ();
	}
	/// <summary>
	/// 初始化支持功能的回调状态
	/// </summary>
	public void InitSupportFuncCallBackUnity()
	{
		Debug.Log ("----ios - InitSupportFuncCallBackUnity ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
	}

	/// <summary>
	/// 打印日志到Android LogCat中
	/// </summary>
	/// <param name="logInfo">日志</param>
	public void LogToLogCat(string logInfo)
	{
		Debug.Log ("----ios - LogToLogCat ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Only the Unity log line above appears in the editor; the logInfo text itself reaches the
		// native logger only on an iOS player.
		_LogToLogCat(logInfo);
	}

	public void IosToast(string msg)
	{
		Debug.Log ("----ios - IosToast ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_IosToast(msg);
	}

	/// <summary>
	/// 获取SD卡的剩余空间大小
	/// </summary>
	public long GetSDCardFreeSize()
	{
		Debug.Log ("----ios - GetSDCardFreeSize ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			// Off-device the result is 0, so a caller comparing it with a required byte count sees
			// no free space in the editor.
			return 0;
		}
		return _GetSdkCardFreeSize ();
	}

	/// <summary>
	/// 拷贝文件
	/// </summary>
	public void CopyFile(string srcPath, string toPath)
	{
		Debug.Log ("----ios - CopyFile ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// No result of the copy is returned here; the separate IsCopying and GetCurrentCopyCount
		// queries are the only copy-related state this class exposes.
		_CopyFile (srcPath, toPath);
		Debug.Log ("----ios - CopyFile end");
	}

    public long GetCurrentCopyCount()
	{
		Debug.Log ("----ios - GetCurrentCopyCount ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return 0;
		}
		// The count is a 64-bit long on both sides of the call, and off-device it is 0.
		return _GetCureentCopyCount ();
	}

	public bool IsCopying()
	{
		Debug.Log ("----ios - IsCopying ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return false;
		}
		// Off-device this reports false, so a loop polling until copying ends exits at once in the
		// editor.
		return _IsCopying();
	}

	/// <summary>
	/// 获取网络类型
	/// </summary>
	public string GetNetType()
	{
		Debug.Log ("----ios - GetNetType ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			// String.Empty rather than null is returned off-device, so callers can compare or
			// concatenate without a null check.
			return String.Empty;
		}
		return _GetNetType ();
	}

	/// <summary>
	/// 获取SIM卡提供商
	/// </summary>
	public string GetSimOperator()
	{
		Debug.Log ("----ios - GetSimOperator ");
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		return _GetSimOperator ();
	}

	/// <summary>
	/// 获取手机型号
	/// </summary>
	public string GetModelName()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		// Unlike most wrappers above, this one writes no log line before or after the native call.
		return _GetModelName();
	}

	/// <summary>
	/// 打开用户设置
	/// </summary>
	public void SDKUserSetting()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The native function is declared to return a string, but this wrapper discards it and
		// returns void.
		_SDKUserSetting ();
	}

	/// <summary>
	/// 记录登录成功事件
	/// </summary>
	/// <param name="userId">UserId.</param>
	public void LogLoginFinish(string userId)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The user id is forwarded unchanged; no check for empty or null values is done here.
		_LogLoginFinish (userId);
	}

	/// <summary>
	/// 记录选择服务器成功事件
	/// </summary>
	public void LogSelectServer(string roleLevel,string userName, string serverId)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The argument order roleLevel, userName, serverId must stay identical to the extern's
		// order, because marshaling is purely positional.
		_LogSelectServer (roleLevel, userName, serverId);
	}
	/// <summary>
	/// 记录角色创建成功事件
	/// </summary>
	/// <param name="roleId">角色Id.</param>
	/// <param name="roleName">角色名字</param>
	/// <param name="serverId">服务器ID</param>
	/// <param name="serverName">服务器名字</param>
	public void LogCreateRole(string roleId, string roleName, string serverId, string serverName)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_LogCreateRole (roleId, roleName, serverId, serverName);
	}

	/// <summary>
	/// 记录进入游戏事件
	/// 角色信息ID,PS:4通用版: string ,角色Id
	/// 即:roleId，角色名称roleName,服务器ID serverId,服务器名称serverName
	/// </summary>
	public void LogEnterGame(string roleId, string roleName, string roleLevel, string serverId, string serverName)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// roleLevel is passed third, between roleName and serverId, matching the extern signature
		// below.
		_LogEnterGame (roleId, roleName, roleLevel, serverId, serverName);
	}

	public void LogRoleLevel(string roleLevel,string serverId)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Both values travel as strings even though a level reads like a number; the native side
		// receives text.
		_LogRoleLevel (roleLevel, serverId);
	}

	/// <summary>
	/// 获取平台ID
	/// </summary>
	public string GetPlatformId ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		// Each of the identifier getters in this group returns String.Empty off-device and
		// otherwise the native string unchanged.
		return _GetPlatformId ();
	}

	/// <summary>
	/// 获取包含平台ID的 tag
	/// </summary>
	public string GetPlatformTag ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		return _GetPlatformTag ();
	}

	/// <summary>
	/// 获取渠道ID
	/// </summary>
	public string GetChannelId ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		return _GetChannelId ();
	}

	public string GetSDKChannelId ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		return _GetSDKChannelId ();
	}

	public string GetRawPlatformId ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		// No caching happens in any of these getters, so every call queries the native side again.
		return _GetRawPlatformId();
	}

	/// <summary>
	/// 显示退出对话框
	/// </summary>
	public void ShowExitDialog()
	{

	}
	/// <summary>
	/// 释放SDK相关借口，并且关闭App
	/// </summary>
	public void ReleaseSDKAndExitApp()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Any cleanup or shutdown happens on the native side; nothing in C# runs after this call
		// to release state.
		_ReleaseSDKAndExitApp ();
	}

	public void ReStartApp()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_ReStartApp ();
		// The log line is written only after the native restart call has returned control to C#.
		Debug.Log ("重启APP");
	}


	/// <summary>
	/// 弹出系统设置中的网络设置界面
	/// </summary>
	public void OpenNetworkSetting()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// The string the native entry returns is dropped here, as with SDKUserSetting.
		_OpenNetworkSetting ();
	}

	public void ShowInputEditBox(string[] paras)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
	}

	// ============在线升级==============
	/// <summary>
	/// 获取设备ID android手机上使用DeviceID+macAdress, IOS上使用UUID
	/// </summary>
	public string GetDeviceId()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return String.Empty;
		}
		// Off-device the id is String.Empty, so code keyed by device id must expect an empty value
		// outside an iOS player.
		return _GetDeviceId();
	}

	/// <summary>
	/// 从平台获取最新游戏版本信息（直接打开网页下载方式）
	/// </summary>
	public void CheckUpdate()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// Only triggers the native check; no version data is returned to C# by this call.
		_CheckUpdate ();
	}

	// ============IM相关==============
	/// <summary>
	/// 显示IM聊天窗口
	/// </summary>
	public void ShowChatUI()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_ShowChatUI ();
	}
	/// <summary>
	/// 显示IM临时组件
	/// </summary>
	/// <param name="type">类型</param>
	/// <param name="channelId">频道ID</param>
	/// <param name="title">标题</param>
    public void ShowTempChatUI(string type, string channelId, string title)
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		// type, channelId and title are passed in this order, all as strings, to the native chat
		// component.
		_ShowTempChatUI (type, channelId, title);
	}

	public void HideTempChatUI ()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			return;
		}
		_HideTempChatUI ();
	}

	// ============社交相关==============
	/// <summary>
	/// 显示社交UI
	/// </summary>
	public void ShowSocialMainPage()
	{
		// From here to the end of the public methods, the wrappers call the native entry directly,
		// without the IPhonePlayer check used above.
		Debug.Log ("----ios - ShowSocialMainPage ");
		_ShowSocialMainPage ();
	}

	/// <summary>
	/// 隐藏社交UI
	/// </summary>
	public void HideSocialMainPage()
	{
		Debug.Log ("----ios - HideSocialMainPage ");
		_HideSocialMainPage ();
	}
	/// <summary>
	/// 显示个人界面
	/// </summary>
	public void ShowMainPage(string uuid)
	{
		Debug.Log ("----ios - ShowMainPage ");
		// The uuid selects which user's page is shown and is forwarded unchanged.
		_ShowMainPage (uuid);
	}
	/// <summary>
	/// 隐藏个人界面
	/// </summary>
	public void HideMainPage()
	{
		Debug.Log ("----ios - HideMainPage ");
		_HideMainPage ();
	}
	/// <summary>
	/// 显示关系界面
	/// </summary>
	public void ShowRelationPage(string uuid)
	{
		Debug.Log ("----ios - ShowRelationPage ");
		_ShowRelationPage (uuid);
	}
	/// <summary>
	/// 更新用户信息
	/// </summary>
	public void UpdateSocialInfo(string uuid, string name, int sex, string avatarUrl, int level, string city)
	{
		// sex and level are ints and cross as 32-bit integers; the other four values are strings.
		_UpdateSocialInfo (uuid, name, sex, avatarUrl, level, city);
	}
	/// <summary>
	/// 关系类型
	/// CONTACTS:通讯录好友
	/// ATTENTION:关注
	/// FANS:粉丝
	/// </summary>
	public void ChangeSocialRelationship(string uuid, string type)
	{
		// The relation type is a plain string, so a misspelled value reaches native code
		// unchecked.
		_ChangeSocialRelationship (uuid, type);
	}
	/// <summary>
	/// 上传图片
	/// </summary>
	/// <param name="filePath">图片本地路径</param>
	/// <param name="photoType">图片类型 type=0:昵称; type=1:头像; type=2:相册</param>
	public void UploadSocialPhoto(string filePath, string photoType)
	{
		// photoType is a string, so the documented codes are passed as text, for example "1" for
		// an avatar.
		_UploadSocialPhoto (filePath, photoType);
	}
	/// <summary>
	/// 下载图片
	/// </summary>
	public void DownloadSocialPhoto(string url, string savePath)
	{
		// Returns immediately to the caller with no success flag; savePath is where the native
		// side is asked to write the image.
		_DownloadSocialPhoto (url, savePath);
	}
	/// <summary>
	/// 获取相册
	/// </summary>
	public void GetSocialAlbum(string uuid)
	{
		_GetSocialAlbum (uuid);
	}
	/// <summary>
	/// 重新设置昵称
	/// </summary>
	public void SetRandomName(string name)
	{
		_SetRandomName (name);
	}
	/// <summary>
	/// 获取关注或粉丝列表
	/// </summary>
	/// <param name="relationType">ATTENTION:关注,FANS:粉丝</param>
	public void GetSocialRelationship(int page, string relationType)
	{
		// page is an int and relationType a string, passed in that order.
		_GetSocialRelationship (page, relationType);
	}
	/// <summary>
	/// 查询是否黑名单
	/// </summary>
	/// <param name="uuid">Uuid.</param>
	public void GetUserIsBlackList(string uuid)
	{
		_GetUserIsBlackList (uuid);
	}
	/// <summary>
	/// 拉取排行榜
	/// </summary>
	/// <param name="relationShipType">关系类型</param>
	/// <param name="rankType">排序类型</param>
	public void GetFetchRankList(string relationShipType, string rankType)
	{
		// Both the relationship type and the rank type are free-form strings passed straight
		// through.
		_GetFetchRankList (relationShipType, rankType);
	}
	/// <summary>
	/// 取消当前定位请求
	/// </summary>
	public void UnregisterLocationListener()
	{
		_UnregisterLocationListener ();
	}
	/// <summary>
	/// 获取分享配置
	/// </summary>
	public void GetShareConfig(string uid, int roleId,
		string roleName, int roleLevel,int serverId, string serverName)
	{
	}
	/// <summary>
	/// 合成分享图片
	/// </summary>
	/// <param name="action">1:通关评星; 2: 仙途封神表; 3:仙途地图; 4:日常副本</param>
	/// <param name="savePath">图片保存路径</param>
	/// <param name="iconPath">玩家头像路径</param>
	/// <param name="screenShootPath">截图路径</param>
	/// <param name="score">评分</param>
	/// <param name="roleName">角色名称</param>
	public void CombineSharePic(string action, string savePath, string iconPath,
		string screenShootPath, int score, string roleName)
	{
		// action is a string, so the documented codes are passed as text, for example "3" for the
		// map picture; score travels as an int.
		_CombineSharePic (action, savePath, iconPath, screenShootPath, score, roleName);
	}

	/// <summary>
	/// 合成分享图片2
	/// </summary>
	/// <param name="action">1:通关评星; 2: 仙途封神表; 3:仙途地图; 4:日常副本</param>
	/// <param name="savePath">图片保存路径</param>
	/// <param name="iconPath">玩家头像路径</param>
	/// <param name="screenShootPath">截图路径</param>
	/// <param name="level">Level.</param>
	/// <param name="roleName">角色名称</param>
	public void CombineSharePic2(string action, string savePath, string iconPath,
		string screenShootPath, int level, string roleName)
	{
		// Same argument layout as CombineSharePic, except that the fifth int is a level instead of
		// a score.
		_CombineSharePic2 (action, savePath, iconPath, screenShootPath, level, roleName);
	}

	/// <summary>
	/// 分享图片至助力榜
	/// </summary>
	/// <param name="path">图片路径</param>
	/// <param name="text">文字</param>
	/// <param name="uid">Uid.</param>
	/// <param name="roleId">Role identifier.</param>
	/// <param name="serverId">Server identifier.</param>
	/// <param name="scene">Scene.</param>
	/// <param name="action">Action.</param>
	/// <param name="fightMode">Fight mode.</param>
	public void SharePhotoToSupportList(string path, string text, 
		string uid, int roleId, string roleName, int serverId, string scene, string action, string fightMode)
	{
		// roleId and serverId cross as ints while every other value is a string; the order must
		// match the extern exactly.
		_SharePhotoToSupportList (path, text, uid, roleId, roleName, serverId, 
			scene, action, fightMode);
	}

	public void Pay(string productName, string productDesc, string price, 
		string productCount, int rate, string productId, string coinName, string callbackInfo,
		int serverId, string roleName, int roleId, int level)
	{
		// price and productCount are strings while rate, serverId, roleId and level are ints; all
		// twelve values go positionally, so reordering either signature silently mismatches them.
		_Pay (productName, productDesc, price,
			productCount, rate, productId, coinName, callbackInfo,
			serverId, roleName, roleId, level);
	}


	/// <summary>
	/// "__Internal" binds to a symbol linked into the iOS app, and EntryPoint names that symbol;
	/// the C# method name can change freely, but parameter types and order must mirror the native
	/// function.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_Init")]
	private static extern void _Init();
	[DllImport("__Internal",EntryPoint="_DeleteKeyChain")]
	private static extern void _DeleteKeyChain ();
	[DllImport("__Internal",EntryPoint="_Login")]
	private static extern void _Login();

	/// <summary>
	/// The bool result is converted by the default interop rules, so the native return type has to
	/// match what those rules expect.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_IsInitSDKSuccess")]
	private static extern bool _IsInitSDKSuccess();
	[DllImport("__Internal",EntryPoint="_SwitchUser")]
	private static extern void _SwitchUser();
	[DllImport("__Internal",EntryPoint="_IosSDKSurportSwitchUser")]
	private static extern bool _IosSDKSurportSwitchUser();
	[DllImport("__Internal",EntryPoint="_SetIOSCallbackUnityObjectName")]
	private static extern void _SetIOSCallbackUnityObjectName(string objName);
	[DllImport("__Internal",EntryPoint="_SetDebug")]
	private static extern void _SetDebug(string isdebug);
	/// <summary>
	/// long is 64-bit in C#, so the native function must return a 64-bit integer for the value to
	/// arrive intact.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_GetSdkCardFreeSize")]
	private static extern long _GetSdkCardFreeSize();
	[DllImport("__Internal",EntryPoint="_GetCureentCopyCount")]
	private static extern long _GetCureentCopyCount();
	[DllImport("__Internal",EntryPoint="_IsCopying")]
	private static extern bool _IsCopying();
	[DllImport("__Internal",EntryPoint="_GetNetType")]
	private static extern string _GetNetType();
	[DllImport("__Internal",EntryPoint="_LogToLogCat")]
	private static extern void _LogToLogCat(string logInfo);
	[DllImport("__Internal",EntryPoint="_IosToast")]
	private static extern void _IosToast(string msg);
	[DllImport("__Internal",EntryPoint="_CopyFile")]
	private static extern void _CopyFile(string fromPath, string toPath);
	[DllImport("__Internal",EntryPoint="_LogLoginFinish")]
	private static extern void _LogLoginFinish(string userId);
	[DllImport("__Internal",EntryPoint="_LogSelectServer")]
	private static extern void _LogSelectServer(string roleLevel, string userName, string serverId);
	[DllImport("__Internal",EntryPoint="_LogCreateRole")]
	private static extern void _LogCreateRole(string roleId, string roleName, string serverId, string serverName);
	[DllImport("__Internal",EntryPoint="_LogEnterGame")]
	private static extern void _LogEnterGame(string roleId, string roleName, string roleLevel, string serverId, string serverName);
	[DllImport("__Internal",EntryPoint="_LogRoleLevel")]
	private static extern void _LogRoleLevel(string roleLevel, string serverId);
	[DllImport("__Internal",EntryPoint="_ReleaseSDKAndExitApp")]
	private static extern void _ReleaseSDKAndExitApp();
	[DllImport("__Internal",EntryPoint="_ReStartApp")]
	private static extern void _ReStartApp();
	[DllImport("__Internal",EntryPoint="_GetDeviceId")]
	private static extern string _GetDeviceId();
	[DllImport("__Internal",EntryPoint="_CheckUpdate")]
	private static extern void _CheckUpdate();

	[DllImport("__Internal",EntryPoint="_GetModelName")]
	private static extern string _GetModelName();
	/// <summary>
	/// Declared as returning a string, although the public wrapper ignores the value.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_SDKUserSetting")]
	private static extern string _SDKUserSetting();
	[DllImport("__Internal",EntryPoint="_GetSimOperator")]
	private static extern string _GetSimOperator();
	[DllImport("__Internal",EntryPoint="_OpenNetworkSetting")]
	private static extern string _OpenNetworkSetting();
	[DllImport("__Internal",EntryPoint="_GetPlatformId")]
	private static extern string _GetPlatformId();
	[DllImport("__Internal",EntryPoint="_GetPlatformTag")]
	private static extern string _GetPlatformTag();
	[DllImport("__Internal",EntryPoint="_GetChannelId")]
	private static extern string _GetChannelId();
	[DllImport("__Internal",EntryPoint="_GetSDKChannelId")]
	private static extern string _GetSDKChannelId();
	[DllImport("__Internal",EntryPoint="_GetRawPlatformId")]
	private static extern string _GetRawPlatformId();
	[DllImport("__Internal",EntryPoint="_ShowChatUI")]
	private static extern void _ShowChatUI();
	[DllImport("__Internal",EntryPoint="_ShowTempChatUI")]
	private static extern void _ShowTempChatUI(string type, string channelId, string title);
	[DllImport("__Internal",EntryPoint="_HideTempChatUI")]
	private static extern void _HideTempChatUI();
	[DllImport("__Internal",EntryPoint="_ShowSocialMainPage")]
	private static extern void _ShowSocialMainPage();
	[DllImport("__Internal",EntryPoint="_HideSocialMainPage")]
	private static extern void _HideSocialMainPage();
	[DllImport("__Internal",EntryPoint="_ShowMainPage")]
	private static extern void _ShowMainPage(string uuid);
	[DllImport("__Internal",EntryPoint="_HideMainPage")]
	private static extern void _HideMainPage();
	[DllImport("__Internal",EntryPoint="_ShowRelationPage")]
	private static extern void _ShowRelationPage(string uuid);
	[DllImport("__Internal",EntryPoint="_UpdateSocialInfo")]
	private static extern void _UpdateSocialInfo(string uuid, string name, int sex, string avatarUrl, 
		int level, string city);
	[DllImport("__Internal",EntryPoint="_ChangeSocialRelationship")]
	private static extern void _ChangeSocialRelationship(string uuid, string type);
	[DllImport("__Internal",EntryPoint="_UploadSocialPhoto")]
	private static extern void _UploadSocialPhoto(string filePath, string photoType);
	[DllImport("__Internal",EntryPoint="_DownloadSocialPhoto")]
	private static extern void _DownloadSocialPhoto(string url, string savePath);
	[DllImport("__Internal",EntryPoint="_GetSocialAlbum")]
	private static extern void _GetSocialAlbum(string uuid);
	[DllImport("__Internal",EntryPoint="_SetRandomName")]
	private static extern void _SetRandomName(string name);
	[DllImport("__Internal",EntryPoint="_GetSocialRelationship")]
	private static extern void _GetSocialRelationship(int page, string relationType);
	[DllImport("__Internal",EntryPoint="_GetUserIsBlackList")]
	private static extern void _GetUserIsBlackList(string uuid);
	[DllImport("__Internal",EntryPoint="_GetFetchRankList")]
	private static extern void _GetFetchRankList(string relationShipType, string rankType);
	[DllImport("__Internal",EntryPoint="_UnregisterLocationListener")]
	private static extern void _UnregisterLocationListener();
	/// <summary>
	/// Takes the same six parameters, in the same order, as the public GetShareConfig wrapper.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_GetShareConfig")]
	private static extern void _GetShareConfig(string uid, int roleId, string roleName, int roleLevel,int serverId, string serverName);
	[DllImport("__Internal",EntryPoint="_CombineSharePic")]
	private static extern void _CombineSharePic(string action, string savePath, string iconPath,
		string screenShootPath, int score, string roleName);
	[DllImport("__Internal",EntryPoint="_CombineSharePic2")]
	private static extern void _CombineSharePic2(string action, string savePath, string iconPath,
		string screenShootPath, int level, string roleName);
	[DllImport("__Internal",EntryPoint="_SharePhotoToSupportList")]
	private static extern void _SharePhotoToSupportList(string path, string text,
		string uid, int roleId, string roleName, int serverId, string scene, string action, string fightMode);
	/// <summary>
	/// Twelve parameters in total; this list is the contract the native _Pay symbol must match one
	/// for one.
	/// </summary>
	[DllImport("__Internal",EntryPoint="_Pay")]
	private static extern void _Pay(string productName, string productDesc, string price,
		string productCount, int rate, string productId, string coinName, string callbackInfo,
		int serverId, string roleName, int roleId, int level);

}
