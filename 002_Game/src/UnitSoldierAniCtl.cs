/*
 * Forwards animation events to a Lua function together with this object.
 */
using UnityEngine;
using LuaInterface;

/// <summary>
/// 士兵异常动作端点控制
/// </summary>

public class UnitSoldierAniCtl : MonoBehaviour
{
    LuaFunction m_AniEndCallBackFun;

    void Start() { }
    void Update() { }
    public void setCallBack(LuaFunction fun)
    {
        this.m_AniEndCallBackFun = fun; 
    }
    /// <summary>
    /// setCallBack must be called first.
    /// </summary>
    public void AniEventHandler(int para)
    {
        m_AniEndCallBackFun.Call(para, this.gameObject);
    }
}
