/*
 * Per-type singleton base for controllers: Create builds T by reflection, construction hooks
 * subclass socket handlers onto the shared socket manager, and Dispose clears model listeners and
 * the static slot so Create can build again.
 */
using Engine;
using Game;
using System;
using UnityEngine;

public class BaseController<T>
{
    public BaseController()
    {
        if (uniqueInstance != null)
        {
            Extensions.LogError("This is Singleton:" + GetType().Name);
        }
        // Runs even when a duplicate was logged, so a second object still registers its listeners.
        Init();
    }

    private static T uniqueInstance;
    public static T Instance
    {
        get
        {
            if (uniqueInstance == null)
            {
                Extensions.LogError(typeof(T).Name + " 需要没有被Create");
            }
            return uniqueInstance;
        }
    }

    public static void Create()
    {
        if (uniqueInstance == null)
        {
            Type controllerType = typeof(T);
            // T needs a public parameterless constructor; the slot is filled only after it
            // returns.
            uniqueInstance = (T) Activator.CreateInstance(controllerType);
        }
    }

    public void Init()
    {
        socketMgr = NetSocketManager.Instance;
        // socketMgr is set first because overrides register handlers through AddSocketListener,
        // which uses it.
        InitListeners();
    }

    public virtual void Dispose()
    {
        modelMgr?.RemoveEventListeners(null);
        modelMgr = null;

        uniqueInstance = default(T);
    }

    protected virtual void InitListeners()
    {
        
    }

    protected void AddSocketListener(string type, EventCallback<m_hdr> callBack)
    {
        socketMgr.AddEventListener(type, callBack);
    }

    protected void RemoveSocketListener(string type, EventCallback<m_hdr> callBack)
    {
        socketMgr.RemoveEventListener<m_hdr>(type, callBack);
    }

    protected void SendSocketMessage(Game.m_hdr msg)
    {
        socketMgr.SendMessage(msg);
    }

    private int i = 0;
    protected BaseModelMgr modelMgr;
    protected NetSocketManager socketMgr;
}
