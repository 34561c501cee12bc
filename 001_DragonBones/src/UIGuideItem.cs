/*
 * Shows, waits or hides one tutorial hint according to the current guide step, and passes all
 * game-side work to static hooks that the logic layer assigns. CheckStep is the entry point: it
 * matches the step against guideStep, chooses Show, Wait or Hidden, and records the step so that
 * the isEnable setter can run the check again. Show reports the item, fills in the tip text and
 * voice, sizes the tip background later and may pause the game. Hidden and Wait undo that pause
 * only when this item set it. Update raises OnTimeOut every timeOutDelay seconds while the item is
 * active.
 */
using UnityEngine;
using System;

public class UIGuideItem : MonoBehaviour
{
    /// <summary>
    /// 用于处理LOGIC层的 添加引导管理的事件
    /// </summary>
    public static Action<UIGuideItem> Add;
    /// <summary>
    /// 用于处理LOGIC层的 该引导开始显示
    /// </summary>
    public static Action<UIGuideItem> AddShowing;
    /// <summary>
    /// 用于处理LOGIC层的 该引导开始隐藏
    /// </summary>
    public static Action<UIGuideItem> RemoveShowing;
    /// <summary>
    /// 用于处理LOGIC层的 该引导开始等待
    /// </summary>
    public static Action<UIGuideItem> AddWaiting;
    /// <summary>
    /// 用于处理LOGIC层的, 尝试开始下一个引导
    /// </summary>
    public static Action<UIGuideItem> Click;
    /// <summary>
    /// 用于处理LOGIC层的, 检查该引导的特效是否需要初始化
    /// </summary>
    public static Action<UIGuideItem> CheckEffect;
    /// <summary>
    /// 用于处理LOGIC层的 设置游戏客户端是否暂停
    /// </summary>
    public static Action<bool> PauseGame;
    /// <summary>
    /// 用于处理LOGIC层的 获取该引导项配置的显示
    /// </summary>
    public static Action<uint , UIGuideItem> GetConfig;
    /// <summary>
    /// 用于处理LOGIC层的 播放该引导项的语音
    /// </summary>
    public static Action<string> PlayVoice;
    /// <summary>
    /// 用于处理LOGIC层的 显示提示文本
    /// </summary>
    public static Action<string> ShowTips;
    /// <summary>
    /// 用于处理LOGIC层的 当前步骤等待超时
    /// </summary>
    public static Action<UIGuideItem> OnTimeOut;

    /// <summary>
    /// 是否可以点击下一步
    /// </summary>
    public bool autoClickNext = true;

    /// <summary>
    /// 每个引导项的触发步骤id
    /// </summary>
    public int[] guideStep;

    /// <summary>
    /// 每个引导的特效ID
    /// </summary>
    public string effectName;

    /// <summary>
    /// 当前大步骤是否暂停游戏
    /// </summary>
    public bool pauseGame = false;

    /// <summary>
    /// 归属的面板 
    /// </summary>
    public UIPanel panel;

    /// <summary>
    /// 特效
    /// </summary>
    public object effect;

    /// <summary>
    /// 当前步骤会显示的文本
    /// </summary>
    public UILabel tipsLabel;

    /// <summary>
    /// 当前触发指引是的文本
    /// </summary>
    private string CurrStr;

    /// <summary>
    /// 当前触发指引是的语音
    /// </summary>
    private string CurrVoice;

    /// <summary>
    /// 上一次处理的步骤
    /// </summary>
    private uint oldstep;

    /// <summary>
    /// 获取当前正在处理的指引步骤ID
    /// </summary>
    public uint step
    {
        get
        {
            // Returns 0 when _stepIndex is past the end of guideStep.
            if (_stepIndex < guideStep.Length)
                return ((uint)guideStep[_stepIndex]);
            else
                return 0;
        }
    }

    public bool isEnable
    {
        set
        {
            _enable = value;
            CheckStep(oldstep);
        }
    }

    /// <summary>
    /// 是否启用该引导
    /// </summary>
    private bool _enable = true;

    /// <summary>
    /// 当前步骤的指引
    /// </summary>
    private int _stepIndex;

    /// <summary>
    /// 当前步骤的特效是否已经初始化过
    /// </summary>
    private bool _loadedEffect;

    /// <summary>
    /// 游戏客户端的暂停状态
    /// </summary>
    private bool isPauseByMe = false;

    private UISprite bgSprite;

    public bool loadedEffect
    {
        get { return _loadedEffect; }
        set { _loadedEffect = value; }
    }

    void Awake()
    {
        if (tipsLabel != null)
            bgSprite = tipsLabel.transform.parent.GetComponent<UISprite>();
        // The path is relative to this transform; a click on that child shows a fixed tip through
        // ShowTips and does not advance the guide.
        Transform col = transform.FindChild("click/col");
        if (col!=null)
        {
            col.gameObject.AddComponent<UIEventListener>().onClick = (go) => {
                if (ShowTips != null)
                {

                    ShowTips("请按指引进行对应的操作");
                }

                };
        }
        _stepIndex = 0;

        // An item with no steps is deactivated and is never registered through Add.
        if (0 < guideStep.Length)
        {
            Add(this);
        }
        else
        {
            NGUITools.SetActiveSelf(gameObject, false);
        }
    }

    public void CheckStep(uint currStep)
    {
        // step still reflects the previous _stepIndex here, so the timeout counter restarts
        // whenever the incoming step differs from the one this item last pointed at.
        if (step != (uint)currStep)
        {
            this.timeWaiting = 0;
        }

        oldstep = currStep;

        if (_enable)
        {
            int i = 0;
            // The scan stops at the first entry equal to or greater than currStep, so guideStep is
            // read in ascending order. With {3,5,8}: step 5 gives index 1, shown; step 4 gives
            // index 1, waiting; step 9 matches nothing and falls through to hidden with index 0.
            for (; i < guideStep.Length; ++i)
            {
                if (guideStep[i] == currStep) //是当前配置的引导显示
                {
                    _stepIndex = i;
                    _isShowing = true;
                    _isWaiting = false;
                    _isEnd = false;
                    _checkDelay = 0;
                    _checkEffect = true;
                    Show();
                    break;
                }
                else if (guideStep[i] > currStep) //是当前步骤以后的引导显示 需要等待到该步骤
                {
                    _stepIndex = i;
                    _isShowing = false;
                    _isWaiting = true;
                    _isEnd = false;
                    _checkEffect = false;

                    Wait();
                    break;
                }
            }

            // i reaches Length only when the loop ran to the end without a break.
            if (i >= guideStep.Length) //都没有 隐藏
            {
                _stepIndex = 0;
                _isShowing = false;
                _isWaiting = false;
                _isEnd = true;
                _checkEffect = false;
                Hidden();
            }

        }
        else
        {
            // A disabled item is hidden but keeps its _stepIndex, so step still reports the last
            // matched entry.
            _isShowing = false;
            _isWaiting = false;
            _isEnd = true;
            _checkEffect = false;

            Hidden();
        }
    }

    /// <summary>
    /// 指引的显示
    /// </summary>
    private void Show()
    {
        // Any exception is swallowed; for example, an unassigned hook such as AddShowing throws,
        // and the rest of Show is skipped without notice.
        try
        {
            NGUITools.SetActiveSelf(gameObject, true);
            AddShowing(this);

            if (tipsLabel != null)
            {
                if (bgSprite == null)
                    bgSprite = tipsLabel.transform.parent.GetComponent<UISprite>();

                if (bgSprite == null)
                {
                    Debug.Log("引导步骤" + step + "找不到背景图片");
                }

                // CurrStr and CurrVoice change only through SetInfo, so the text and voice used
                // below are whatever was last passed there, which the GetConfig handler can do for
                // this step.
                if (GetConfig != null)
                    GetConfig(step, this);

                if (!String.IsNullOrEmpty(CurrStr))
                {

                    // Toggles the background if there is one, otherwise the label itself.
                    NGUITools.SetActiveSelf(bgSprite != null ? bgSprite.gameObject : tipsLabel.gameObject, true);

                    tipsLabel.text = CurrStr;
                    if (bgSprite != null)
                    {
                        // Sizing runs in a CallLater callback and not at once, so it reads
                        // drawingDimensions after the new text has been assigned.
                        Singleton<DelayUpdate>.Instance.CallLater(
                            (x) =>
                            {
                                if (tipsLabel.pivot == UIWidget.Pivot.Bottom || tipsLabel.pivot == UIWidget.Pivot.Top)
                                {
                                    bgSprite.width = Mathf.RoundToInt(tipsLabel.drawingDimensions.w) + 70;
                                }
                                else
                                {
                                    // Adds 70 of padding to the right edge, so z = 130 gives a
                                    // width of 200. A label turned 180 degrees on y is placed at z
                                    // + 58 (188 here); otherwise it goes to a fixed x of 56.
                                    bgSprite.width = Mathf.RoundToInt(tipsLabel.drawingDimensions.z + 70);

                                    int angle = Mathf.RoundToInt(tipsLabel.transform.localEulerAngles.y);
                                    if (angle == 180 || angle == -180)
                                        tipsLabel.transform.localPosition = new Vector3(tipsLabel.drawingDimensions.z + 58, 0, 0);
                                    else
                                        tipsLabel.transform.localPosition = new Vector3(56, 0, 0);
                                }
                               
                            }
                        );
                    }
                }
                else
                {
                    NGUITools.SetActiveSelf(bgSprite != null ? bgSprite.gameObject : tipsLabel.gameObject, false);
                }
            }

            if (!String.IsNullOrEmpty(CurrVoice))
            {
                PlayVoice(CurrVoice);
            }

            // Two nested CallLater calls delay the pause; the inner check drops it if the item
            // stopped showing or had already paused in the meantime.
            if (pauseGame && !isPauseByMe)
            {
                Singleton<DelayUpdate>.Instance.CallLater(
                    (x) =>
                    {
                        Singleton<DelayUpdate>.Instance.CallLater(
                            y =>
                            {
                                if (!_isShowing || isPauseByMe)
                                    return;
                                isPauseByMe = true;
                                // This PauseGame(false) pairs with the PauseGame(true) calls in
                                // Hidden and Wait; isPauseByMe ensures only the item that paused
                                // the game releases it.
                                PauseGame(false);
                            }
                        );
                    }
                );
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 指引的隐藏
    /// </summary>
    private void Hidden()
    {
        try
        {
            NGUITools.SetActiveSelf(gameObject, false);
            RemoveShowing(this);

            if (isPauseByMe)
            {
                isPauseByMe = false;
                PauseGame(true);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 指引的等待
    /// </summary>
    private void Wait()
    {
        try
        {
            // A waiting item is deactivated just like a hidden one, but it is reported through
            // AddWaiting rather than RemoveShowing.
            NGUITools.SetActiveSelf(gameObject, false);
            AddWaiting(this);

            if (isPauseByMe)
            {
                isPauseByMe = false;
                PauseGame(true);
            }
        }
        catch
        {
        }
    }

    private void OnClick()
    {
        // Passes the click to the Click hook; no local state changes here.
        Click(this);
    }

    public void SetInfo(string desc, string voice)
    {
        this.CurrStr = desc;
        this.CurrVoice = voice;
    }

    /// <summary>
    /// 当前是否正在显示
    /// </summary>
    private bool _isShowing;

    /// <summary>
    /// 当前是否已结束
    /// </summary>
    private bool _isEnd;

    private bool _isWaiting;

    private bool _checkEffect;

    private int _checkDelay;

    private float timeWaiting = 0;

    /// <summary>
    /// In seconds, compared against timeWaiting, which accumulates Time.deltaTime.
    /// </summary>
    private float timeOutDelay = 10;

    /// <summary>
    /// Unity calls Update only while the GameObject is active, which Show turns on and Hidden and
    /// Wait turn off, so the timeout counts only while the hint is visible and autoClickNext is
    /// set.
    /// </summary>
    private void Update()
    {
        if(autoClickNext)
        {
            timeWaiting += Time.deltaTime;
            if (timeWaiting >= timeOutDelay)
            {
                // The counter resets before firing, so OnTimeOut repeats every 10 seconds for as
                // long as the hint stays shown.
                timeWaiting = 0;
                if (OnTimeOut != null) OnTimeOut(this);
            }
        }
    }

    private TweenPosition tp;

    /// <summary>
    /// Plays a fly-in: it moves the item to the world origin, takes the resulting local position as
    /// the start and tweens back to the original local position over 0.4 seconds; the TweenPosition
    /// is added once and reused.
    /// </summary>
    public void Move()
    {
        if (tp == null)
        {
            tp = gameObject.AddComponent<TweenPosition>();
            tp.duration = 0.4f;
        }

        Vector3 backup = this.transform.localPosition;
        this.transform.position = Vector3.zero;
        tp.from = transform.localPosition;
        tp.to = backup;

        tp.ResetToBeginning();
        tp.PlayForward();

    }

    /// <summary>
    /// Logs the current step and whether the item is showing, waiting or ended.
    /// </summary>
    [ContextMenu("Debug")]
    private void DebugOut()
    {
        Debug.LogError((step) + (_isShowing ? " 显示中" : (_isWaiting ? " 等待中" : "结束")));
    }
}//END CLASS
