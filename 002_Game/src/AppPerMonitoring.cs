/*
 * Writes monitoring reports to the Unity log through one shared instance, tagging each report with
 * its code and game_version.
 */
using UnityEngine;

/// <summary>
/// 应用性能/异常监控上报。不连接网络，只把要上报的内容写入日志。
/// </summary>
public class AppPerMonitoring
{
    public static readonly AppPerMonitoring Instance = new AppPerMonitoring();

    /// <summary>
    /// 当前资源版本，随每条上报一起发送
    /// </summary>
    public string game_version = string.Empty;

    public void SendApm(int code, string msg)
    {
        Debug.Log("[APM] code=" + code + " version=" + game_version + " msg=" + msg);
    }
}
