/*
 * Keeps one process-wide event table: every add, remove and dispatch call is forwarded unchanged
 * to a single static EventDispatcher. Listeners registered by one caller therefore hear dispatches
 * from any other caller that uses the same event name. Overloads cover zero to four typed
 * arguments and pass them through in order.
 */
using Engine;

/// <summary>
/// 全局事件中心：C# 界面和战斗模块之间按事件名收发消息，转给一个共用的 EventDispatcher。
/// </summary>
public static class GameDispatcher
{
    /// <summary>
    /// Built once when the class is first used and never replaced, so registrations persist until
    /// they are removed explicitly.
    /// </summary>
    private static readonly EventDispatcher s_dispatcher = new EventDispatcher();

    public static void AddEventListener(string type, EventCallback listener) { s_dispatcher.AddEventListener(type, listener); }
    public static void AddEventListener<T1>(string type, EventCallback<T1> listener) { s_dispatcher.AddEventListener(type, listener); }
    public static void AddEventListener<T1, T2>(string type, EventCallback<T1, T2> listener) { s_dispatcher.AddEventListener(type, listener); }
    public static void AddEventListener<T1, T2, T3>(string type, EventCallback<T1, T2, T3> listener) { s_dispatcher.AddEventListener(type, listener); }
    public static void AddEventListener<T1, T2, T3, T4>(string type, EventCallback<T1, T2, T3, T4> listener) { s_dispatcher.AddEventListener(type, listener); }

    public static void RemoveEventListener(string type, EventCallback listener) { s_dispatcher.RemoveEventListener(type, listener); }
    public static void RemoveEventListener<T1>(string type, EventCallback<T1> listener) { s_dispatcher.RemoveEventListener(type, listener); }
    public static void RemoveEventListener<T1, T2>(string type, EventCallback<T1, T2> listener) { s_dispatcher.RemoveEventListener(type, listener); }
    public static void RemoveEventListener<T1, T2, T3>(string type, EventCallback<T1, T2, T3> listener) { s_dispatcher.RemoveEventListener(type, listener); }
    public static void RemoveEventListener<T1, T2, T3, T4>(string type, EventCallback<T1, T2, T3, T4> listener) { s_dispatcher.RemoveEventListener(type, listener); }

    public static void Dispatch(string type) { s_dispatcher.Dispatch(type); }
    /// <summary>
    /// Type arguments come from the call: Dispatch("hit", 5) forwards T1 = int and Dispatch("hit",
    /// 5f) forwards T1 = float, which are different EventCallback types on the listener side.
    /// </summary>
    public static void Dispatch<T1>(string type, T1 t1) { s_dispatcher.Dispatch(type, t1); }
    public static void Dispatch<T1, T2>(string type, T1 t1, T2 t2) { s_dispatcher.Dispatch(type, t1, t2); }
    public static void Dispatch<T1, T2, T3>(string type, T1 t1, T2 t2, T3 t3) { s_dispatcher.Dispatch(type, t1, t2, t3); }
    public static void Dispatch<T1, T2, T3, T4>(string type, T1 t1, T2 t2, T3 t3, T4 t4) { s_dispatcher.Dispatch(type, t1, t2, t3, t4); }
}
