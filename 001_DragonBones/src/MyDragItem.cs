/*
 * Extends NGUI's UIDragDropItem with optional delegates. onDragCheck decides on every press event
 * whether dragging is allowed. onDragStart and onDragEnd are called from the clone hooks, and
 * onDragEnd receives the object under the pointer at release. InitCloneItem copies the three
 * movement delegates onto the clone's MyDragItem and disables the clone's UIButton.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class MyDragItem : UIDragDropItem
{
    /// <summary>
    /// 用于拖放前的检查
    /// </summary>
    public delegate bool OnDragCheckDelegate();
    public OnDragCheckDelegate onDragCheck;

    /// <summary>
    /// 用于拖动开始
    /// </summary>
    public delegate void OnDragStartDelegate();
    public OnDragStartDelegate onDragStart;

    /// <summary>
    /// 用于拖动移动
    /// </summary>
    public delegate void OnDragMoveDelegate(Vector3 delta);
    public OnDragMoveDelegate onDragMove;

    /// <summary>
    /// 用于拖动结束
    /// </summary>
    public delegate void OnDragEndDelegate(GameObject go);
    public OnDragEndDelegate onDragEnd;

    /// <summary>
    /// When a check delegate exists, enableDrag is cleared first, and the base handler runs only if
    /// the check passes. A failed check therefore drops the press and the release events entirely.
    /// </summary>
    protected override void OnPress(bool isPressed)
    {

        if (onDragCheck != null)
        {
            enableDrag = false;

            if (onDragCheck())
            {

                enableDrag = true;
                base.OnPress(isPressed);
            }
        }
        else
        {
            base.OnPress(isPressed);
        }
    }

    protected override void OnDragStart()
    {
        base.OnDragStart();
    }

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
    }

    protected override void OnDragDropMove(Vector3 delta)
    {
        base.OnDragDropMove(delta);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
    }

    protected override void OnCloneStarDrag()
    {
        if (onDragStart != null)
        {
            onDragStart();
        }
    }

    protected override void OnCloneEndDrag()
    {
        if (onDragEnd != null)
        {
            onDragEnd(UICamera.hoveredObject);
        }
    }

    protected override void InitCloneItem(GameObject clone)
    {
        UIButton btn = clone.GetComponent<UIButton>();
        if (btn)
        {
            btn.enabled = false;            
        }
        // tempItem is used without a null check, so the clone must carry a MyDragItem.
        MyDragItem tempItem = clone.GetComponent<MyDragItem>();
        tempItem.onDragStart = this.onDragStart;
        tempItem.onDragMove = this.onDragMove;
        tempItem.onDragEnd = this.onDragEnd;
    }

    /// <summary>
    /// The empty body replaces the base class's hover-change handling.
    /// </summary>
    protected override void OnDragDropHoverChange(GameObject hoverGO)
    {
    }
}
