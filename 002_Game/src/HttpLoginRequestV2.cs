/*
 * Fetches a URL with Unity's WWW and reports the outcome through two delegates, with a per-attempt
 * timeout and limited retries, and also hosts callback methods that hand login and voice results
 * on to SystemController or to Lua functions. RequireToAuth and RetryRequest do not start the
 * request themselves; they arm a timer and set startCoroutine with a time 0.1 s ahead, and Update
 * launches GetAuthData once that time passes. Update also counts temTime down and, when it
 * expires, retries or gives up, while GetAuthData does the same on an HTTP error.
 */
using System.Collections;
using Game;
using UnityEngine;

public class HttpLoginRequestV2 : MonoBehaviour
{
    public delegate void HttpResultDelegate(bool error, string json);

    public delegate void HttpTimeOutDelegate();

    /// <summary>
    /// TIME_OUT is the per-attempt limit in seconds; it is counted with Time.deltaTime, so it
    /// pauses while Time.timeScale is 0.
    /// </summary>
    public float TIME_OUT = 10f;
    /// <summary>
    /// Counts requests, not retries: tryCount is raised at each GetAuthData start, so with 3 the
    /// request runs at most three times.
    /// </summary>
    public int MAX_TRY_COUNT = 3;
    private string requestUrl;
    private HttpResultDelegate httpResultHandler;
    private HttpTimeOutDelegate httpTimeOutHandler;
    private bool isStart;
    private float temTime;
    private bool startCoroutine;
    /// <summary>
    /// float.MaxValue means no start is pending, since realtimeSinceStartup minus it is never
    /// positive.
    /// </summary>
    private float coroutineTime = float.MaxValue;
    public int tryCount;
    //记录登录次数
    public static int LoginCount = 0;
    private void Update()
    {
        if (isStart)
        {
            temTime -= Time.deltaTime;
            if (temTime < 0)
            {
                Debug.Log("http服务请求超时");
                // tryCount already counts the attempt that timed out, so after the first attempt 1
                // < 3 and a retry follows.
                if (tryCount < MAX_TRY_COUNT)
                {
                    Debug.Log("正在第" + tryCount + "次自动重试认证...");
                    RetryRequest();
                }
                else
                {
                    // Giving up clears isStart so the countdown stops and this branch runs only
                    // once.
                    TimeOutProcess();
                    StopAllCoroutines();
                    isStart = false;
                }
            }
        }

        if (startCoroutine && Time.realtimeSinceStartup - coroutineTime > 0)
        {
            startCoroutine = false;
            // Resetting the sentinel makes the launch happen once per scheduled start.
            coroutineTime = float.MaxValue;
            StartCoroutine(GetAuthData());
        }
    }

    public void RequireToAuth(string url, HttpResultDelegate callBackHandler, HttpTimeOutDelegate timeOutHandler)
    {
        this.requestUrl = url;
        this.httpResultHandler = callBackHandler;
        this.httpTimeOutHandler = timeOutHandler;
        isStart = true;
        temTime = TIME_OUT;
        tryCount = 0;
        // Stopping running coroutines drops any request from an earlier call, so its late reply
        // cannot reach the new handlers.
        StopAllCoroutines();
        startCoroutine = true;
        coroutineTime = Time.realtimeSinceStartup + 0.1f;
    }

    private void RetryRequest()
    {
        isStart = true;
        temTime = TIME_OUT;
        StopAllCoroutines();
        startCoroutine = true;
        coroutineTime = Time.realtimeSinceStartup + 0.1f;
    }

    IEnumerator GetAuthData()
    {
        tryCount++;
        FNSdk.Instance.LogToLogCat("请求：" + requestUrl);
        Debug.Log("请求：" + requestUrl);
        // WWW is yielded until the download finishes; the timeout in Update keeps running
        // meanwhile and may stop this coroutine through RetryRequest.
        UnityEngine.WWW authInfo = new UnityEngine.WWW(requestUrl);
        yield return authInfo;
        Debug.Log("http请求返回" + requestUrl);
        // Clearing isStart here stops the countdown once any reply arrives; RetryRequest sets it
        // again on the error path.
        isStart = false;
        string resultJson = null;
        bool success = false;
        Debug.Log("authInfo.url " + authInfo.url);
        if (authInfo.error == null)
        {
            success = true;
            resultJson = authInfo.text;
            // Only success reaches httpResultHandler, passing true and the response text; failures
            // reach only the timeout handler, after the last try.
            if (httpResultHandler != null)
            {
                httpResultHandler(success, resultJson);
            }
        }
        else
        {
            success = false;
            Extensions.LogError(authInfo.error + " ： " + requestUrl);
            FNSdk.Instance.LogToLogCat("请求错误：" + authInfo.error + " ： " + requestUrl);
            if (tryCount < MAX_TRY_COUNT)
            {
                Debug.Log("正在第" + tryCount + "次自动重试...");
                RetryRequest();
                yield break;
            }
            else
            {
                TimeOutProcess();
                StopAllCoroutines();
                isStart = false;
            }
        }
    }

    private void TimeOutProcess()
    {
        if (httpTimeOutHandler != null)
        {
            httpTimeOutHandler();
        }
    }

    /// 以下是和FNSDK的通信接口
    #region FNSDK

    //初始化失败回调
    public void FnSdkInitFailed(string info)
    {
        AppPerMonitoring.Instance.SendApm(1100, "蜂鸟sdk初始化失败");
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.FnSdkInitFailed", info);
    }

    //登录成功回调
    public void LoginComplete(string paraInfo)
    {
        // Static, so the count is shared by every instance for the whole run.
        LoginCount++;
        GameConfig.AddSchedule(Engine.GameDefine.SC_SDK_LOGIN_SUCC);
        FNSdk.Instance.LogToLogCat("登录成功回调U3D：" + paraInfo);
        Debug.Log("SDK登录成功回调U3D：" + paraInfo);
        // paraInfo holds fields separated by the control character 0x01, so "a\x01b" becomes the
        // list [a, b] in that order.
        string[] listTmp = paraInfo.Split('\x01');
        SystemController.Instance.LoginComplete(new System.Collections.Generic.List<string>(listTmp));
    }

    //切换账号登录成功回调
    public void SwitchUserComplete(string paraInfo)
    {
        SystemController.Instance.SwitchUser(paraInfo);
    }

    //注销成功回调
    public void LoginOutSuccess(string info)
    {
        Debug.Log("SDK注销成功回调U3D" + info);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.LogoutSuccess", info);
    }

    //登录出错回调
    public void LoginError(string info)
    {
        FNSdk.Instance.LogToLogCat("SDK登录出错回调U3D" + info);
        Debug.Log("SDK登录出错回调U3D" + info);
        AppPerMonitoring.Instance.SendApm(1101, "蜂鸟sdk登录失败");
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.LoginError", info);
    }

    //登录取消回调
    public void LoginCancel(string info)
    {
        FNSdk.Instance.LogToLogCat("SDK登录取消回调U3D" + info);
        Debug.Log("取消登录SDK，回调U3D" + info);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.LoginCancel", info);
    }

    //登录异常回调
    public void LoginException(string info)
    {
        FNSdk.Instance.LogToLogCat("登录异常回调U3D" + info);
        Debug.Log("SDK登录异常回调U3D" + info);
        // The alert's button handler is Quick, so confirming the alert quits the application.
        DefaultUI.ShowAlert("无法连接网络，游戏即将退出", MyButton.ButtonType.OK, Quick, "确定", string.Empty, "提示", string.Empty, true, false);
    }

    private void Quick(MyButton btn)
    {
        Application.Quit();
    }

    public void VoiceInputResult(string str)
    {
        string[] data = str.Split(',');
        // Values are taken by position and keys are ignored: "f=Mod.Fn,t=42" calls Lua Mod.Fn with
        // "42"; a missing pair throws IndexOutOfRangeException, and text after a second '=' in a
        // value is dropped.
        string func = data[0].Split('=')[1];
        string token = data[1].Split('=')[1];
        FNSdk.Instance.LogToLogCat("VoiceInputResult in U3D:" + token);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, token);
    }

    public void VoiceVolumnChange(string volumnValue)
    {
    }

    public void VoiceInputEnd(string str)
    {
        FNSdk.Instance.LogToLogCat("VoiceInputEnd in U3D:" + str);
    }

    public void VoiceInputError(string str)
    {
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string token = data[1].Split('=')[1];
        FNSdk.Instance.LogToLogCat("VoiceInputError in U3D:" + token);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, token);
    }

    public void VoiceInputFaile(string str)
    {
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string token = data[1].Split('=')[1];
        FNSdk.Instance.LogToLogCat("VoiceInputFaile in U3D:" + token);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, token);
    }

    public void DownLoadVoiceFinish(string str)
    {
        // Same key=value parsing with a third pair, whose value is passed to the Lua function as a
        // file path after vcode.
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string vcode = data[1].Split('=')[1];
        string filepath = data[2].Split('=')[1];
        Debug.Log("vcode = " + vcode);
        Debug.Log("savePath = " + filepath);
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, vcode, filepath);
    }

    public void DownLoadVoiceError(string str)
    {
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string vcode = data[1].Split('=')[1];
        string filepath = data[2].Split('=')[1];
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, vcode, filepath);
    }

    public void UploadVoiceFinish(string str)
    {
        // Two pairs as in VoiceInputResult: the first value names the Lua function and the second
        // is its only argument.
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string vcode = data[1].Split('=')[1];
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, vcode);
    }

    public void UploadVoiceError(string str)
    {
        string[] data = str.Split(',');
        string func = data[0].Split('=')[1];
        string vcode = data[1].Split('=')[1];
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction(func, vcode);
    }
    #endregion FNSDK
}
