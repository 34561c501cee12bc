/*
 * Receives SDK events on a MonoBehaviour whose public single-string methods store the last message
 * in CallbackMsg. It also keeps a table of optional SDK features: FnSdkInitSupprotFunction fills
 * it from a delimited string and IsSupportFunction reads it. Awake has to run first, because it
 * both publishes the static Instance and seeds the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class FNSdkCallbackUnity : MonoBehaviour
{
    public static FNSdkCallbackUnity Instance;

    private Dictionary<string, bool> _supportFunction;
    public string CallbackMsg = string.Empty;
    /// <summary>
    /// The character with code 1 separates fields in the messages split below.
    /// </summary>
    public static char SeparatorChar = Convert.ToChar(1);
    public void Awake()
    {
        // If several instances exist, the last one to wake becomes Instance.
        Instance = this;
        InitSupportFunction();
    }
    private void InitSupportFunction()
    {
        // Seeds the listed features as unsupported, so a lookup before any report returns false.
        _supportFunction = new Dictionary<string, bool>();
        _supportFunction.Add(FNSdkSupportFunction.FUNC_hideFloatBar, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_logout, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showBBS, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showFloatBar, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showGameCenter, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showPlatformExitDialog, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showUserCenter, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_switchUser, false);
    }

    public void FnSdkInitFailed(string msg)
    {
        CallbackMsg = "Function name : FnSdkInitFailed, msg:" + msg;
        // The alert's single button runs OnExitGame, which quits the application.
        DefaultUI.ShowAlert("SDK初始化失败，请退出游戏重试", MyButton.ButtonType.OK, OnExitGame, "退出游戏");
    }

    public void LoginOutSuccess(string msg)
    {
        CallbackMsg = "Function name : LoginOutSuccess, msg:" + msg;
    }

    public void FnSdkPaySuccess(string msg)
    {
        CallbackMsg = "Function name : FnSdkPaySuccess, msg:" + msg;
    }

    //fn sdk init support function
    public void FnSdkInitSupprotFunction(string msg)
    {
        CallbackMsg = "Function name : FnSdkInitSupprotFunction, msg:" + msg;
        string[] dicInfos = msg.Split(SeparatorChar);
        for (int i = 0; i + 1 < dicInfos.Length; i += 2)
        {
            string funName = dicInfos[i];
            string isSupport = dicInfos[i + 1];
            // Only the exact lowercase "true" counts; "True" or "1" read as false.
            bool support = isSupport == "true" ? true : false;
            if (_supportFunction.ContainsKey(funName))
            {
                _supportFunction[funName] = support;
            }
            else
            {
                // Names outside the seeded set are added, so later queries for them answer too.
                _supportFunction.Add(funName, support);
            }
        }

    }
    //is the function support
    public bool IsSupportFunction(string functionName)
    {
        // Unknown names answer false rather than throwing.
        if (_supportFunction.ContainsKey(functionName))
        {
            return _supportFunction[functionName];
        }

        return false;
    }

    private void OnExitGame(MyButton handleBtn)
    {
        Application.Quit();
    }

}
