// Stand-in for the NGUI widget library: type shells, filled in by the files beside this one.
using System;
using UnityEngine;

public class UIRect : MonoBehaviour { }
public class UIWidget : UIRect { }
public class UIBasicSprite : UIWidget { }
public class UISprite : UIBasicSprite { }
public class UI2DSprite : UIBasicSprite { }
public class UITexture : UIBasicSprite { public virtual bool IsNotCaculate() { return false; } }
public class UILabel : UIWidget { public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight } public enum Effect { None, Shadow, Outline, Outline8 } public enum Crispness { Never, OnDesktop, Always } }
public class UIPanel : UIRect { }
public class UIWidgetContainer : MonoBehaviour { }
public class UIButtonColor : UIWidgetContainer { }
public class UIButton : UIButtonColor { }
public class UIButtonScale : MonoBehaviour { }
public class UICamera : MonoBehaviour { }
public class UIAnchor : MonoBehaviour { public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center } }
public class UIGrid : UIWidgetContainer { }
public class UITable : UIWidgetContainer { }
public class UIInput : MonoBehaviour { }
public class UIScrollView : MonoBehaviour { }
public class UIDragScrollView : MonoBehaviour { }
public class UIProgressBar : UIWidgetContainer { }
public class UISlider : UIProgressBar { }
public class UIScrollBar : UISlider { }
public class UIPopupList : UIWidgetContainer { }
public class UICenterOnChild : MonoBehaviour { }
public class UIDragDropItem : MonoBehaviour
{
    protected virtual void OnPress(bool isPressed) { }
    protected virtual void OnDragStart() { }
    protected virtual void OnDragDropStart() { }
    protected virtual void OnDragDropMove(Vector3 delta) { }
    protected virtual void OnDragDropRelease(GameObject surface) { }
    protected virtual void OnDragDropHoverChange(GameObject go) { }
    protected virtual void OnCloneStarDrag() { }
    protected virtual void OnCloneEndDrag() { }
    protected virtual void InitCloneItem(GameObject clone) { }
}
public class UISpriteAnimation : MonoBehaviour { }
public class UI2DSpriteAnimation : MonoBehaviour { }
public class UIEventListener : MonoBehaviour { }
public class UIAtlas : MonoBehaviour { }
public class UIFont : MonoBehaviour { }
public abstract class UITweener : MonoBehaviour { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
public class TweenAlpha : UITweener { }
public class TweenColor : UITweener { }
public class TweenRotation : UITweener { }
public class TweenFillAmount : UITweener { }
public class EventDelegate { public delegate void Callback(); }
public static class NGUITools { }
public static class NGUIText { }
public static class NGUIMath { }
public static class Localization { }
