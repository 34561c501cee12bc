using UnityEngine;

/// <summary>
/// 主面板Loading
/// <para>
/// 因主面板和登陆没有在同一UIRoot下，所以写个单列类
/// </para>
/// </summary>
public class UIMainLoading : SingletonMonoBehaviour<UIMainLoading>
{
    /// <summary>加载主提示文本</summary>
    private UILabel mainLabel;

    //加载子提示文本
    private UILabel subLabel;

    /// <summary>底部提示</summary>
    private UILabel l_tip_bottom;

    private UILabel l_tip_version;

    /// <summary>进度条滑块</summary>
    private UISprite slider;

    /// <summary>进度条底板</summary>
    private UISprite s_bg_bottom;

    /// <summary>Loading背景图</summary>
    private UITexture loadingBG;

    /// <summary>进度条</summary>
    private GameObject p_progress;

    /// <summary>底部公司名</summary>
    private GameObject p_company;

    private GameObject p_tip;
    private GameObject p_tip_bg;

    private UITexture tx_tips;

    /// <summary>
    /// 缓存主提示文本
    /// </summary>
    private string maintitle;

    /// <summary>
    /// 是否正在显示Loading
    /// </summary>
    private bool isShowing;



    /// <summary>
    /// Every child is resolved by name through PropsProxy; the bottom tip and its background are
    /// stretched to the screen width once at startup.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        PropsProxy proxy = GetComponent<PropsProxy>();
        mainLabel = proxy.Get<UILabel>("l_loadingHint");
        subLabel = proxy.Get<UILabel>("l_loadingrandomHint");
        l_tip_bottom = proxy.Get<UILabel>("l_tip_bottom");
        slider = proxy.Get<UISprite>("pb_prograssBar");
        s_bg_bottom = proxy.Get<UISprite>("s_bg");
        loadingBG = proxy.Get<UITexture>("s_loadingBG");
        p_progress = proxy.GetGameObject("p_progress");
        p_company = proxy.GetGameObject("p_company");
        p_tip = proxy.GetGameObject("p_tip");
        l_tip_version = proxy.Get<UILabel>("l_tip_version");
        p_tip_bg = proxy.GetGameObject("p_tip_bg");
        tx_tips = proxy.Get<UITexture>("tx_tip_bg");

        l_tip_bottom.width = Screen.width;
        s_bg_bottom.width = Screen.width;

    }//END FUNC
    /// <summary>
    /// 设置Loading的主提示文本
    /// </summary>
    /// <param name="maintitle">文本</param>
    /// <param name="percent">进度</param>
    public void SetLoadingTitle(string maintitle, float percent)
    {
        this.maintitle = maintitle;

        LoadingPercent = percent;

        // The percentage is read back from fillAmount after the 1% floor, so 0 shows "1.00%" and
        // 0.5 shows "50.00%"; the main label shows the title followed by this percentage.
        string s = (slider.fillAmount * 100).ToString("f2") + "%";

        MainTitle = this.maintitle + s;

    }//END FUNC

    /// <summary>
    /// 显示Loading界面
    /// </summary>
    /// <param name="showProgress">是否显示进度条</param>
    /// <param name="showCompany">是否显示公司信息</param>
    public void ShowLoading(bool showProgress = true, bool showCompany = true)
    {
        // isShowing keeps the object from being activated twice, but the sections are toggled on
        // every call; the tip follows showCompany.
        if (!isShowing)
        {
            isShowing = true;
            gameObject.SetActive(true);
        }

        NGUITools.SetActive(p_progress, showProgress, false);
        NGUITools.SetActive(p_company, showCompany, false);
        NGUITools.SetActive(p_tip, showCompany, false);

    }//END FUNC

    /// <summary>
    /// 关闭Loading界面
    /// </summary>
    public void CloseLoading()
    {
        gameObject.SetActive(false);
        isShowing = false;
        // The subtitle is cleared on close, so the next showing starts without it.
        SubTitle = string.Empty;

    }//END FUNC

    /// <summary>
    /// 设置背景
    /// </summary>
    /// <param name="tx"></param>
    public void SetLoadingBg(Texture tx)
    {
        loadingBG.mainTexture = tx;
    }

    /// <summary>
    /// 进度条背景消失
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="callback"></param>
    public void StartBgFadeOut(float duration, EventDelegate.Callback callback)
    {
        // Alpha is set first so the fade always starts from fully visible.
        loadingBG.alpha = 1.0f;
        StartFade(loadingBG.gameObject, duration, 0.0f, callback);
    }
    /// <summary>
    /// 进度条背景出现
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="callback"></param>
    public void StartBgFadeIn(float duration, EventDelegate.Callback callback)
    {
        loadingBG.alpha = 0.0f;
        StartFade(loadingBG.gameObject, duration, 1.0f, callback);
    }

    /// <summary>
    /// 提示背景消失
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="callback"></param>
    public void StartTipsFadeOut(float duration, EventDelegate.Callback callback)
    {
        tx_tips.alpha = 1.0f;
        StartFade(tx_tips.gameObject, duration, 0.0f, callback);
    }
    /// <summary>
    /// 提示背景出现
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="callback"></param>
    public void StartTipsFadeIn(float duration, EventDelegate.Callback callback)
    {
        tx_tips.alpha = 0.0f;
        StartFade(tx_tips.gameObject, duration, 1.0f, callback);
    }


    /// <summary>
    /// 显示背景（开始加载前显示，完成加载后移除）
    /// </summary>
    /// <param name="show"></param>
    public void ShowLoadingBg(bool show)
    {
        NGUITools.SetActive(loadingBG.gameObject, show, false);
    }

    public void ShowTipBg(bool show)
    {
        NGUITools.SetActive(p_tip_bg.gameObject, show, false);
    }

    private void StartFade(GameObject go, float duration, float alpha, EventDelegate.Callback callback)
    {
        // Any running alpha tween is destroyed immediately so its old finish callback cannot fire;
        // the new tween carries only the given callback.
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween != null)
        {
            DestroyImmediate(tween);
        }

        tween = TweenAlpha.Begin(go, duration, alpha);
        tween.onFinished.Clear();
        tween.SetOnFinished(callback);
    }

    /// <summary>
    /// 完全显示进度条
    /// </summary>
    public void ShowLoadingProgress()
    {
        NGUITools.SetActive(p_progress, true, false);
    }//END FUNC

    /// <summary>
    /// 隐藏进度条
    /// </summary>
    public void HideLoadingProgress()
    {
        NGUITools.SetActive(p_progress, false, false);

    }//END FUNC

    /// <summary>
    /// 设置Loading主提示
    /// </summary>
    public string MainTitle
    {
        set
        {
            mainLabel.text = value;
        }
    }//END FUNC GET SET

    public string SubTitle
    {
        get
        {
            return subLabel.text;
        }
        set
        {
            subLabel.text = value;
        }
    }//END FUNC GET SET

    /// <summary>
    /// 设置进度条滑块的进度 至少渲染1%
    /// </summary>
    public float LoadingPercent
    {
        set
        {
            // Keeps at least 1% of the bar drawn, even for zero or negative input.
            slider.fillAmount = Mathf.Max(0.01f, value);
        }
    }//END FUNC SET

    /// <summary>
    /// 底部提示
    /// </summary>
    /// <param name="tips"></param>
    public void SetBottomTips(string tips)
    {
        l_tip_bottom.text = tips;
    }

    public void ShowBottomTips(bool show)
    {
        NGUITools.SetActive(l_tip_bottom.gameObject, show, false);
    }

    public void SetVersionTips(string tips)
    {
        l_tip_version.text = tips;
    }

    public void ShowVersionTips(bool show)
    {
        NGUITools.SetActive(l_tip_version.gameObject, show, false);
    }

}//END CLASS
