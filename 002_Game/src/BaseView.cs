/*
 * MonoBehaviour base that gets its controller and model through InitView, then runs the OnInitView
 * hook; OnDestory drops both references.
 */
using Engine;
using UnityEngine;

public class BaseView<C,M> : MonoBehaviour where C : BaseController<C> where M : BaseModelMgr
{
    protected C controller;
    protected M modelMgr;

    public void InitView(C ctr, M model)
    {
        controller = ctr;
        modelMgr = model;
        OnInitView();
    }

    protected virtual void OnInitView()
    {

    }

    public virtual void OnDestory()
    {
        controller = null;
        modelMgr = null;
    }
}
