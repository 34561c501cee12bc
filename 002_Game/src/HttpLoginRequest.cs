/*
 * Drives account authentication over HTTP and relays login, logout and voice callbacks to the
 * game's Lua code. HttpLoginData chooses the auth host and resolves platform and channel IDs from
 * FNSdk when constructed, and ServerData describes one server-list entry with a fixed sort order.
 * HttpLoginRequest runs the requests: RequireToAuth arms a ten-second timer checked in Update and
 * starts a WWW coroutine. A response hands its text to Lua's SystemController.ParseAuthJson and
 * then reports to the caller's delegate, while a transport error triggers one automatic retry
 * before an alert is shown. The remaining public methods take string payloads and forward them to
 * Lua or to Game.SystemController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class HttpLoginData
{
    public string authWebSite = "api.game-auth.example";

	public string username;
	public string uid;
	public string ext;
	public string suid;
	public int code;
	public string ticket;//临时票
	public uint timestamp;//登录成功时的时间戳
	public string bitch;
	public HistoryData history;
	public ServerData[] server_list;
	public string param;
	public string password = string.Empty;

	public string platform = "1";//渠道ID
	public string channleId = "1";

	/// <summary>
	/// The constructor overwrites the platform and channel defaults above with values from FNSdk.
	/// </summary>
	public HttpLoginData()
	{
		// The test host is chosen only on a mobile device outside the editor when versionType is
		// not VERSION_STABLE. Editor and non-mobile runs keep the default host.
		if( !Application.isEditor && Application.isMobilePlatform  && GameConfig.versionType != GameConfig.VERSION_STABLE)
		{
			authWebSite = "test.game-auth.example";//测试用的
		}

		platform = FNSdk.Instance.GetRawPlatformId();
		channleId = FNSdk.Instance.GetChannelId();
		// Falls back to FNSdk's FN channel ID when the raw channel ID is null or empty.
		if (string.IsNullOrEmpty(channleId)) 
		{
			channleId = FNSdk.Instance.GetFNChannelId();
		}
		// A platform ID of "0" is replaced by "1", the same value the field starts with.
		if (platform == "0") 
		{
			platform = "1";
		}
	}
}

public class HistoryData
{
    public string id;
    public string time;
}

public class ServerData : IComparable<ServerData>
{
    public const int FLAG_NORMAL = 0;
    public const int FLAG_CLOSE = 1;
    public const int FLAG_NOT_OPEN = 2;

    public int id;
    public string name;
    public string ip;
    public int port;
    public int rolecnt;
    public int sortid;
    public int flag;

    public bool isSelected;
    public int marks;
    public string tips = string.Empty;
    public bool isTest = true;

    /// <summary>
    /// Sorts by descending id, then by descending rolecnt. For example, ids 5 and 3 put 5 first,
    /// and two entries with id 5 and rolecnt 2 and 0 put the rolecnt 2 entry first. Returns 0 only
    /// when both id and rolecnt match.
    /// </summary>
    public int CompareTo(ServerData other)
    {
        if (id != other.id)
        {
            return id > other.id ? -1 : 1;
        }

        return rolecnt == other.rolecnt ? 0 : rolecnt > other.rolecnt ? -1 : 1;
    }
}

public class HttpLoginRequest : MonoBehaviour
{
    /// <summary>
    /// Seconds the auth request may run before Update reports a timeout.
    /// </summary>
    const float TIME_OUT = 10f;
	/// <summary>
	/// Static, so it counts SDK login completions across all instances for the life of the process.
	/// </summary>
	public static int LoginCount = 0;
    private string authUrl;
    private AuthResultDelegate authResultHandler;

    private HttpLoginData resultData;

    private bool isStart = false;
    float temTime;
    /// <summary>
    /// Counts RequireToAuth calls on this component, including the retry; the error branch retries
    /// only while this is below 2.
    /// </summary>
    private int tryCount;
	/// <summary>
	/// Acts as the request timer while isStart is set: temTime counts down from TIME_OUT by frame
	/// time, and on expiry the alert is shown and the timer is disarmed. The coroutine is not
	/// stopped, so a late response still runs the rest of GetAuthData.
	/// </summary>
	private void Update()
	{
        if (isStart)
        {
            temTime -= Time.deltaTime;
            if (temTime < 0)
            {
                Debug.Log("http服务请求超时");
                TimeOutProcess();
                isStart = false;
            }
        }
	}

    public void RequireToAuth(string url, AuthResultDelegate callBackHandler)
    {
        authUrl = url;
        authResultHandler = callBackHandler;

        isStart = true;
        temTime = TIME_OUT;
        tryCount++;

        // Cancels every coroutine on this component, including a pending GetAuthData or
        // RecordServer, so only one auth request is in flight.
        StopAllCoroutines();
        StartCoroutine(GetAuthData());
    }

    IEnumerator GetAuthData()
    {
		FNSdk.Instance.LogToLogCat("请求认证："+ authUrl);
		Debug.Log("请求认证："+ authUrl);

        WWW authInfo = new WWW(authUrl);
        yield return authInfo;
        Debug.Log("http请求返回");

        // Any response, success or error, disarms the timer so that Update does not also report a
        // timeout.
        isStart = false;
        string resultJson = null;
        bool success = false;
        if (authInfo.error == null)
        {
            // success means only that the transport returned no error; the JSON content is not
            // checked here.
            success = true;
            resultJson = authInfo.text;
            if (resultJson != null)
            {
                Debug.Log("开始解释json");
				Debug.Log (resultJson);
                parseAuthResultJson(resultJson);
            }
        }
        else
        {
            success = false;
            Extensions.LogError(authInfo.error + " ： " + authUrl);
			FNSdk.Instance.LogToLogCat("认证错误："+authInfo.error+" ： "+authUrl);

            // tryCount starts at 0 and the first call makes it 1, so the first error retries. The
            // second error (tryCount 2) falls through to the alert and reports false to the
            // handler.
            if (tryCount < 2)
            {
				Debug.Log("正在第"+tryCount+"次自动重试认证...");
                RequireToAuth(authUrl, authResultHandler);
                // The retry now owns the delegate; ending here keeps the failed attempt from
                // reporting to the handler.
                yield break;
            }
            TimeOutProcess();
        }

        if (authResultHandler != null)
        {
            authResultHandler(success);
        }
    }

    void parseAuthResultJson(string jsonStr)
    {
		
		// The response text is handed to Lua as-is; no parsing happens on the C# side.
		GameStarter.Instance.singleLuaManager.CallFunction("SystemController.ParseAuthJson", jsonStr);


    }

    void TimeOutProcess()
    {
        // Shared by timer expiry in Update and by the exhausted retry in GetAuthData.
        DefaultUI.ShowAlert("网络出现异常，无法连接服务器！", MyButton.ButtonType.OK, AuthRetryOrQuit, "重新连接", string.Empty, "连接中断", string.Empty, true, false);
    }

	void AuthRetryOrQuit(MyButton btn)
	{
	}

    public void RequireToRecordServer()
    {
        StartCoroutine(RecordServer());
    }

    IEnumerator RecordServer()
    {
        LuaInterface.LuaTable resultData = Game.SystemController.Instance.authResultData;
        string url = string.Empty;
        FNSdk.Instance.LogToLogCat("请求记录服务器：" + url);
		Debug.Log("请求记录服务器：" + url);
        WWW recordServerInfo = null;
        // C# does not allow yield return inside a try block that has a catch clause, so only the
        // WWW construction is guarded and the wait happens after it.
        try
        {
            recordServerInfo = new WWW(url);
        }
        catch
        {
            Debug.Log("记录服务器有错，请检查地址是否正确");
            yield break;
        }

        yield return recordServerInfo;
        Debug.Log("请求记录服务器返回");

        if (recordServerInfo != null)
        {
            if (recordServerInfo.error == null)
            {
                string resultJson = recordServerInfo.text;
                if (resultJson != null)
                {

                }
            }
            else
            {
                Extensions.LogError(recordServerInfo.error + " ： " + url);
                FNSdk.Instance.LogToLogCat("请求记录服务器错误：" + recordServerInfo.error + " ： " + url);
            }
        }
        else
        {
            Debug.Log("recordServerInfo为空");
        }
    }

	public void LoginComplete(string paraInfo)
	{
		LoginCount += 1;
		GameConfig.AddSchedule(Engine.GameDefine.SC_SDK_LOGIN_SUCC);
		FNSdk.Instance.LogToLogCat("登录成功回调U3D：" + paraInfo);
		Debug.Log("SDK登录成功回调U3D：" + paraInfo);

		string[] splArr = paraInfo.Split('\x01');

        OnAuthHandle();
    }

	public void SwitchUserComplete(string paraInfo)
	{
		// Hands the raw payload to Game.SystemController without parsing it.
		Game.SystemController.Instance.SwitchUser (paraInfo);
	}

    void OnAuthHandle()
    {

    }

    //登出成功的回调
    public void LoginOutSuccess(string info)
    {
        Debug.Log("SDK注销成功回调U3D" + info);
        GameStarter.Instance.singleLuaManager.CallFunction("SystemController.LogoutSuccess", info);
    }

    void OnReOpenGame(MyButton button)
    {
        FNSdk.Instance.ReStartApp(1500);
    }

    public void LoginError(string info)
    {
		FNSdk.Instance.LogToLogCat("SDK登录出错回调U3D" + info);
		Debug.Log("SDK登录出错回调U3D" + info);
		GameStarter.Instance.singleLuaManager.CallFunction("SystemController.LoginError", info);
    }

    public void LoginCancel(string info)
    {
		FNSdk.Instance.LogToLogCat("SDK登录取消回调U3D" + info);
		Debug.Log("取消登录SDK，回调U3D" + info);
		GameStarter.Instance.singleLuaManager.CallFunction("SystemController.LoginCancel", info);
    }

    public void LoginException(string info)
    {
        FNSdk.Instance.LogToLogCat("登录异常回调U3D" + info);
        Debug.Log("SDK登录异常回调U3D" + info);

        // Confirming this alert runs Quick, which quits the application.
        DefaultUI.ShowAlert("无法连接网络，游戏即将退出", MyButton.ButtonType.OK, Quick, string.Empty, string.Empty, string.Empty, string.Empty, true, false);

    }

    private void Quick(MyButton btn)
    {
        UnityEngine.Application.Quit();
    }

	public void VoiceInputResult(string str)
	{
		// The payload is comma-separated key=value pairs. Keys are not checked, so position
		// decides: the first value names the Lua function to call and the second is its argument.
		// For "a=Mod.Fn,b=ok" this calls Mod.Fn with "ok". A value containing ',' or '=' is cut
		// short, and a part without '=' throws.
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string result = splArr [1].Split (new char[]{ '=' })[1];

		FNSdk.Instance.LogToLogCat("VoiceInputResult in U3D:" + result);

        //解析lua传进来的回调路径
        GameStarter.Instance.singleLuaManager.CallFunction(func, result);

	}

	public void VoiceVolumnChange(string volumnValue)
	{
		
	}

	public void VoiceInputEnd(string str)
	{
		// Only logs; nothing is forwarded to Lua.
		FNSdk.Instance.LogToLogCat("VoiceInputEnd in U3D:" + str);
	}

	public void VoiceInputError(string str)
	{
		// Same key=value layout as VoiceInputResult: the function first, then the value it
		// receives.
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string result = splArr [1].Split (new char[]{ '=' })[1];

		FNSdk.Instance.LogToLogCat("VoiceInputError in U3D:" + result);

        GameStarter.Instance.singleLuaManager.CallFunction(func, result);
	}

	public void VoiceInputFaile(string str)
	{
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string result = splArr [1].Split (new char[]{ '=' })[1];

		FNSdk.Instance.LogToLogCat("VoiceInputFaile in U3D:" + result);
        GameStarter.Instance.singleLuaManager.CallFunction(func, result);
	}
	
	public void DownLoadVoiceFinish(string str)
	{
		// Three pairs: Lua function, code, save path. The function receives the code and the path
		// as two arguments.
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string code = splArr [1].Split (new char[]{ '=' })[1];
		string savepath = splArr [2].Split (new char[]{ '=' })[1];
		Debug.Log("vcode = " + code);
		Debug.Log("savePath = " + savepath);
        GameStarter.Instance.singleLuaManager.CallFunction(func, code, savepath);
	}

	public void DownLoadVoiceError(string str)
	{
		// Same layout as DownLoadVoiceFinish, with an error value in third place.
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string code = splArr [1].Split (new char[]{ '=' })[1];
		string error = splArr [2].Split (new char[]{ '=' })[1];
        GameStarter.Instance.singleLuaManager.CallFunction(func, code, error);
	}

	public void UploadVoiceFinish(string str)
	{
		// Two pairs: the Lua function and the voice code from the upload.
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string vcode = splArr [1].Split (new char[]{ '=' })[1];
        GameStarter.Instance.singleLuaManager.CallFunction(func, vcode);
	}

	public void UploadVoiceError(string str)
	{
		string[] splArr = str.Split (new char[]{','});
		string func = splArr [0].Split (new char[]{ '=' })[1];
		string error = splArr [1].Split (new char[]{ '=' })[1];
        GameStarter.Instance.singleLuaManager.CallFunction(func, error);
	}

	/// <summary>
	/// GetAuthData passes true when the request finished without a transport error, and false when
	/// it still failed after the retry, whatever the parameter is called.
	/// </summary>
	public delegate void AuthResultDelegate(bool error);
}
