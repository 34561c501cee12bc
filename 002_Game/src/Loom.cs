/*
 * Runs work queued from any thread on Unity's main thread. Callers append actions to a locked
 * static list, and the Loom object's Update drains the list once per frame in queue order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把其他线程（如 socket 回调）要做的事排到主线程，在 Loom 的 Update 中依次执行。
/// </summary>
public class Loom : MonoBehaviour
{
    private static readonly List<Action> s_actions = new List<Action>();
    private static Loom s_current;

    /// <summary>在主线程调用：场景中还没有 Loom 时创建一个（切场景不销毁）。</summary>
    public static void Initialize()
    {
        if (s_current == null)
        {
            new GameObject("Loom").AddComponent<Loom>();
        }
    }

    /// <summary>任何线程都可以调用。</summary>
    public static void QueueOnMainThread(Action action)
    {
        lock (s_actions)
        {
            s_actions.Add(action);
        }
    }

    private void Awake()
    {
        s_current = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        Action[] actions;
        lock (s_actions)
        {
            // Copies and clears the list under the lock, then runs the actions outside it. Other
            // threads are not blocked meanwhile, and anything queued during the run waits for the
            // next frame.
            actions = s_actions.ToArray();
            s_actions.Clear();
        }
        foreach (Action action in actions)
        {
            // A throwing action is logged and the rest of the batch still runs.
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
