/// <summary>
/// Static, non-readonly strings read at runtime rather than inlined; some differ from
/// FNSdkAndroidFunction's constants, e.g. "logout" versus "FNSDKLogout".
/// </summary>
public class FNSdkSupportFunction
{
    public static string FUNC_showUserCenter = "showUserCenter";
    public static string FUNC_showGameCenter = "showGameCenter";
    public static string FUNC_showFloatBar = "showFloatBar";
    public static string FUNC_hideFloatBar = "hideFloatBar";
    public static string FUNC_logout = "logout";
    public static string FUNC_switchUser = "switchUser";
    public static string FUNC_showBBS = "showBBS";
    public static string FUNC_showPlatformExitDialog = "showPlatformExitDialog";
}
