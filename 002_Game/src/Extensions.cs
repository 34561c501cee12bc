/*
 * Extension methods that send a string to the matching Unity log level, test whether a component's
 * object is active, and set one world-position axis of a Transform while keeping the other two.
 */
using System;
using UnityEngine;

/// <summary>
/// 常用扩展方法：日志输出、Transform 坐标分量设置。
/// </summary>
public static class Extensions
{
    public static void Log(this string msg)
    {
        Debug.Log(msg);
    }

    public static void LogWarning(this string msg)
    {
        Debug.LogWarning(msg);
    }

    public static void LogError(this string msg)
    {
        Debug.LogError(msg);
    }

    /// <summary>
    /// 输出错误信息及异常的类型、消息和堆栈。
    /// </summary>
    public static void LogError(this string msg, Exception ex)
    {
        Debug.LogError(msg + "\n" + ex);
    }

    /// <summary>
    /// 对象自身是否处于激活状态（所在 GameObject 在层级中激活）。
    /// </summary>
    public static bool GetActive(this Component c)
    {
        // A destroyed component compares equal to null here, so it gives false rather than
        // throwing.
        return c != null && c.gameObject.activeInHierarchy;
    }

    public static void SetPositionX(this Transform t, float x)
    {
        // Transform.position returns a copied Vector3, so one axis cannot be set in place; the
        // whole vector is read, rebuilt and written back.
        Vector3 p = t.position;
        t.position = new Vector3(x, p.y, p.z);
    }

    public static void SetPositionY(this Transform t, float y)
    {
        Vector3 p = t.position;
        t.position = new Vector3(p.x, y, p.z);
    }

    public static void SetPositionZ(this Transform t, float z)
    {
        Vector3 p = t.position;
        t.position = new Vector3(p.x, p.y, z);
    }
}
