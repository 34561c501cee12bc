/// <summary>
/// Sends each message to the Unity console only when running in the Windows or macOS editor, and to
/// the static record object when that level's public flag is set. The editor check runs once during
/// static initialization. Warnings reach the record only if enableWarnLog is set, and it starts
/// false.
/// </summary>
public class Logger
{
    public static bool enableLog = true;
    public static bool enableWarnLog = false;
    public static bool enableErrorLog = true;
    public static bool enableSysLog = true;

    public static IRecord record = new Engine.GameLogger();

    private static bool ms_bEditor = CheckEditor();

    private static bool CheckEditor()
    {
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            return true;
        }

        return false;
    }



    public static void Log(string msg)
    {
        if (ms_bEditor)
        {
            UnityEngine.Debug.Log(msg);
        }
        if (enableLog)
        {
            record.Log(msg);
        }
    }

    public static void LogError(string msg, bool bStackInfo = false)
    {
        if (ms_bEditor)
        {
            Extensions.LogError(msg);
        }

        if (enableErrorLog)
        {
            record.LogError(msg);
            // The stack trace is written as a second, separate record entry after the message, and
            // only while error logging is enabled.
            if (bStackInfo)
            {
                string stackTrace = UnityEngine.StackTraceUtility.ExtractStackTrace();
                record.LogError(stackTrace);

            }
        }
    }


    public static void LogError(string msg, System.Exception ex)
    {
        // The combined text goes to the other overload without stack capture, so only the
        // exception's own stack trace is included.
        if (enableErrorLog)
            LogError(msg + "\n" + "错误类型：" + ex.Message + "\n" + "详细信息：\n" + ex.StackTrace);
    }

    public static void LogWarn(string msg)
    {
        if (ms_bEditor)
            UnityEngine.Debug.LogWarning(msg);
        if (enableWarnLog)
            record.LogWarn(msg);
    }

    public static void LogSys(string msg)
    {
        if (ms_bEditor)
        {
            UnityEngine.Debug.Log(msg);
        }

        if (enableSysLog)
        {
            record.LogSys(msg);
        }
    }
}
