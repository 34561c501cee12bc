/// <summary>
/// Holds the fixed string names of operations, one public const each; being const, each value is
/// copied into calling code at compile time, so changing one means rebuilding every assembly that
/// uses it.
/// </summary>
public class FNSdkAndroidFunction
{
    public const string SetDebug = "setDebug";
    public const string SetAndroidCallbackUnityObjectName = "setAndroidCallbackUnityObjectName";

    public const string IsInitFNSuccess = "IsInitFNSuccess";

    /// <summary>
    /// Login and Logout carry an FNSDK prefix in their values while most neighbours use the bare
    /// operation name, so a value cannot be derived from its identifier.
    /// </summary>
    public const string Login = "FNSDKLogin";
    public const string Pay = "pay";
    public const string ShowUserCenter = "showUserCenter";
    public const string ShowBBS = "showBBS";
    public const string ShowGameCenter = "showGameCenter";
    public const string ShowFloatBar = "showFloatBar";
    public const string HideFloatBar = "hideFloatBar";
    public const string Logout = "FNSDKLogout";
    public const string SurportFunc = "SurportFunc";
    public const string SupportSwitchUser = "SupportSwitchUser";
    /// <summary>
    /// SwitchUser and FNSDKSwitchUser hold the same value, so either matches the same string.
    /// </summary>
    public const string SwitchUser = "FNSDKSwitchUser";
    public const string ReleaseSDKAndExitApp = "ReleaseSDKAndExitApp";
    public const string ShowExitDialog = "ShowExitDialog";
    public  const string CheckUpdate = "CheckAndUpdateVersion";
    public  const string FNSDKSwitchUser = "FNSDKSwitchUser";
    public const string InitSupportFuncCallBackUnity = "initSupportFuncCallBackUnity";
    public const string LogLoginFinish = "LogLoginFinish";
    public const string LogSelectServer = "LogSelectServer";
    public const string LogCreateRole = "LogCreateRole";
    public const string LogEnterGame = "LogEnterGame";
    public const string LogRoleLevel = "LogRoleLevel";
    public const string FNUserSetting = "FNUserSetting";
    public const string AndroidToast = "AndroidToast";
}
