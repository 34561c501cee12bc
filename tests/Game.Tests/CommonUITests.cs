/*
 * Drives the shared UI code through the same calls the screens use: PopUpManager windows, depth
 * bands in a display container, DefaultUI alerts, input boxes, the waiting circle and overlays,
 * button press timing, tab bars, number pickers, rich text layout and the loading screen. Each
 * test first calls Fresh, which resets the engine loop and clears the PopUpManager singleton, so
 * no window stack carries over from another test. Input is simulated by sending press, release and
 * click notifications through UICamera.Notify. Time passes only when EngineLoop is stepped, so
 * every timer in these tests is measured in frames.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test and calls Dispose after it, so the global timer is
/// removed between tests.
/// </summary>
public class CommonUITests : System.IDisposable
{
    /// <summary>A game window as the screens make one: opened and closed through PopUpManager.</summary>
    public class TestPanel : MonoBehaviour, IPanel
    {
        /// <summary>
        /// Every member passes the panel's own GameObject to PopUpManager, so the manager is driven
        /// exactly as a real panel would drive it; Close returns the manager's result unchanged,
        /// and the tests check that value.
        /// </summary>
        public bool Close(bool back = true) { return PopUpManager.Instance.CloseWindow(gameObject, back); }
        public void Open(bool showOnly = false, bool dontClose = false) { PopUpManager.Instance.PopUpWindow(gameObject, showOnly, dontClose); }
        public void Show() { Open(); }
        public void Hidden() { PopUpManager.Instance.HiddenWindow(gameObject); }
        public bool IsPopUp { get { return PopUpManager.Instance.IsPopUp(gameObject); } }
        public void NotPanel() { }
    }

    /// <summary>Stands on "UIMain" and records what PopUpManager tells it.</summary>
    public class MainLog : MonoBehaviour
    {
        /// <summary>
        /// Entries are appended in call order, and the tests read only the last one.
        /// </summary>
        public List<string> got = new List<string>();
        /// <summary>
        /// These methods are private and nothing here calls them, so they are reached by name on
        /// the UIMain object; the depth logged is whatever PopUpManager passes.
        /// </summary>
        void PopUpWindow(int depth) { got.Add("PopUpWindow " + depth); }
        void CloseWindow(int depth) { got.Add("CloseWindow " + depth); }
        void ShowMainForMessage() { got.Add("ShowMain"); }
    }

    /// <summary>A new scene and a new window manager, with the global timer that drives ticks.</summary>
    static void Fresh()
    {
        EngineLoop.Reset();
        // Nulling the static instance makes the next PopUpManager.Instance build a new manager, so
        // windows left open by an earlier test are not on its stack.
        typeof(Singleton<PopUpManager>).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // A timer left by an earlier test class is reused rather than duplicated.
        if (GlobalTimer.Instance == null)
        {
            new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
        }
    }

    /// <summary>Destroys the global timer for real, so a later test's TickManager makes a new one.</summary>
    public void Dispose()
    {
        if (GlobalTimer.Instance != null)
        {
            // DestroyImmediate removes it at once, with no later frame needed to finish the
            // destroy.
            Object.DestroyImmediate(GlobalTimer.Instance.gameObject);
        }
    }

    /// <summary>A tap as the input raises it: press, release, click.</summary>
    static void Click(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
        UICamera.Notify(go, "OnClick", null);
    }

    /// <summary>
    /// The template is inactive, with a panel at depth 2 and a btn_close child whose UICloseButton
    /// targets the template itself; in a copy that reference points at the copy, which is how the
    /// first test's click closes b.
    /// </summary>
    static GameObject WindowPrefab()
    {
        GameObject prefab = new GameObject("Window");
        prefab.SetActive(false);
        prefab.AddComponent<UIPanel>().depth = 2;
        GameObject close = new GameObject("btn_close");
        close.transform.parent = prefab.transform;
        close.AddComponent<UICloseButton>().targetPanel = prefab;
        return prefab;
    }

    /// <summary>
    /// A bare button with a collider and no handlers; each test sets handler, pressCallBack or
    /// longPressCallBack itself.
    /// </summary>
    static MyButton NewButton()
    {
        GameObject go = new GameObject("btn");
        go.AddComponent<BoxCollider>();
        return go.AddComponent<MyButton>();
    }

    /// <summary>
    /// No OnClick is sent here, so any handler call counted after a hold comes from the press and
    /// release alone.
    /// </summary>
    static void Hold(MyButton btn, int frames)
    {
        UICamera.Notify(btn.gameObject, "OnPress", true);
        EngineLoop.Run(frames);
        UICamera.Notify(btn.gameObject, "OnPress", false);
    }

    [Fact]
    public void AWindowPushedOverAnotherIsDrawnAboveAndClosingItRestoresTheOneBelow()
    {
        Fresh();
        MainLog main = new GameObject("UIMain").AddComponent<MainLog>();
        GameObject prefab = WindowPrefab();
        TestPanel a = PopUpManager.Instance.CreatePanel<TestPanel>(prefab, "APanel");
        // CreateLuaPanel takes the component by its full type name; the window it makes is
        // parented under the UIMain object, which is why main is created first.
        TestPanel b = (TestPanel)PopUpManager.Instance.CreateLuaPanel(typeof(TestPanel).FullName, prefab, "BPanel");
        Assert.Same(main.transform, b.transform.parent);

        a.Open();
        b.Open();
        int depthA = a.GetComponent<UIPanel>().depth;
        int depthB = b.GetComponent<UIPanel>().depth;
        // Opening b over a hides a and gives b a higher depth, and UIMain's last log entry carries
        // b's depth.
        Assert.True(depthB > depthA);
        Assert.False(a.gameObject.activeSelf);
        Assert.True(b.IsPopUp);
        Assert.Equal("PopUpWindow " + depthB, main.got[main.got.Count - 1]);

        // Closing through the window's own button pops b, reactivates a, restores a's first depth
        // and reports CloseWindow with that depth.
        Click(b.transform.Find("btn_close").gameObject);
        Assert.False(b.IsPopUp);
        Assert.True(a.gameObject.activeSelf);
        Assert.Equal(depthA, a.GetComponent<UIPanel>().depth);
        Assert.Equal("CloseWindow " + depthA, main.got[main.got.Count - 1]);

        // Closing the last open window returns true and asks UIMain to show itself.
        Assert.True(a.Close());
        Assert.Equal("ShowMain", main.got[main.got.Count - 1]);
    }

    [Fact]
    public void ShowOnlyPutsTheOthersOnTheBackStackAndClosingBringsBackTheLastHidden()
    {
        Fresh();
        new GameObject("UIMain");
        GameObject prefab = WindowPrefab();
        TestPanel a = PopUpManager.Instance.CreatePanel<TestPanel>(prefab, "APanel");
        TestPanel b = PopUpManager.Instance.CreatePanel<TestPanel>(prefab, "BPanel");
        TestPanel c = PopUpManager.Instance.CreatePanel<TestPanel>(prefab, "CPanel");
        a.Open();
        b.Open();
        // Open(true) is the showOnly form: neither a nor b stays popped up.
        c.Open(true);
        Assert.False(a.IsPopUp || b.IsPopUp);

        // Here Close returns false, and only the most recently hidden window, b, comes back; a
        // stays hidden.
        Assert.False(c.Close());
        Assert.True(b.IsPopUp && b.gameObject.activeSelf);
        Assert.False(a.gameObject.activeSelf);
    }

    [Fact]
    public void LaterChildrenOfThePopUpLayerGetHigherDepthBandsAndKeepTheirOwnSpacing()
    {
        Fresh();
        // Each window has an outer panel at depth 1 and an inner one at depth 6; the container
        // keeps that spacing of 5 inside each window's band, as the later assertion checks.
        DisplayObjectContainer layer = new DisplayObjectContainer { ParentIndex = 30 };
        DisplayObject[] windows = new DisplayObject[3];
        UIPanel[] tops = new UIPanel[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject go = new GameObject("w" + i);
            go.AddComponent<UIPanel>().depth = 1;
            GameObject inner = new GameObject("inner");
            inner.transform.parent = go.transform;
            tops[i] = inner.AddComponent<UIPanel>();
            tops[i].depth = 6;
            windows[i] = layer.AddChild(new DisplayObject(go));
        }
        // Bands never overlap: the second window's top panel is still below the third window's
        // lowest depth.
        Assert.True(windows[0].MinDepth < windows[1].MinDepth && tops[1].depth < windows[2].MinDepth);

        // Moving window 2 to index 0 reorders the bands to 2, 0, 1, and GetMaxPanelDepth then
        // reports window 1's lowest depth, not its inner panel's depth.
        layer.SetChildIndex(windows[2], 0);
        Assert.True(tops[2].depth < windows[0].MinDepth && tops[0].depth < windows[1].MinDepth);
        Assert.Equal(windows[2].MinDepth + 5, tops[2].depth);
        Assert.Equal(windows[1].MinDepth, layer.GetMaxPanelDepth());
    }

    [Fact]
    public void AnAlertCallsBackWithThePressedButtonAndTheInputBoxReturnsTheTypedText()
    {
        Fresh();
        // Resources.Load looks in the Resources folder under Application.dataPath; the UICamera
        // instance is in the scene before any dialog is shown.
        Object.Instantiate(Resources.Load("UICamera"));
        MyButton pressed = null;
        // The callback receives the MyButton that was pressed. The second alert is clicked through
        // the first box's proxy, so the same box is reused.
        MessageBox box = DefaultUI.ShowAlert("继续吗？", MyButton.ButtonType.OKAndCancel, b => pressed = b, "确定", "取消", "提示");
        PropsProxy proxy = box.GetComponent<PropsProxy>();
        Click(proxy.GetGameObject("btn_mb_Cancel"));
        Assert.Equal(MyButton.ButtonType.Cancel, pressed.p_MyButtonType);
        Assert.False(box.gameObject.activeSelf);
        DefaultUI.ShowAlert("继续吗？", MyButton.ButtonType.OKAndCancel, b => pressed = b, "确定", "取消", "提示");
        Click(proxy.GetGameObject("btn_mb_OK"));
        Assert.Equal(MyButton.ButtonType.OK, pressed.p_MyButtonType);

        string typed = null;
        DefaultUI.ShowMessageInput("名字", s => typed = s);
        Transform input = GameObject.Find("MessageInputBox(Clone)").transform;
        // The text comes from an object named HalfScreenEditBox: its listener gets a message
        // string with start and end fields, then the committed text, and OK hands that text to the
        // callback.
        UICamera.Notify(input.Find("Input").gameObject, "OnSelect", true);
        GameObject editBox = new GameObject("HalfScreenEditBox");
        editBox.AddComponent<HalfScreenEditBoxListener>();
        editBox.SendMessage("message", "龙骑士,start=3,end=3");
        editBox.SendMessage("CommitInput", "龙骑士");
        Click(input.Find("btn_mb_OK").gameObject);
        Assert.Equal("龙骑士", typed);
        Assert.False(input.gameObject.activeSelf);

        // Cancel never calls the callback, so typed keeps its value. The same box, reopened,
        // starts empty, so pressing OK at once gives an empty string.
        DefaultUI.ShowMessageInput("名字", s => typed = s);
        Click(input.Find("btn_mb_Cancel").gameObject);
        Assert.Equal("龙骑士", typed);
        DefaultUI.ShowMessageInput("名字", s => typed = s);
        Click(input.Find("btn_mb_OK").gameObject);
        Assert.Equal("", typed);
    }

    [Fact]
    public void TheWaitingCircleHidesOnlyWhenEveryShowIsClosed()
    {
        Fresh();
        // The force close clears any open count left behind, so the counting below starts from
        // zero.
        DefaultUI.ForceCloseWaitingCircle();
        DefaultUI.ShowWaitingCircle();
        // Two shows need two closes. After the show with true, the circle's sprite is disabled.
        DefaultUI.ShowWaitingCircle(true);
        GameObject circle = GameObject.Find("WaitingCircle(Clone)");
        Assert.False(circle.GetComponent<UISprite>().enabled);
        DefaultUI.CloseWaitingCircle();
        Assert.True(circle.activeSelf);
        DefaultUI.CloseWaitingCircle();
        Assert.False(circle.activeSelf);

        // A close with nothing open leaves no debt: one show still displays the circle, and one
        // close hides it.
        DefaultUI.CloseWaitingCircle();
        DefaultUI.ShowWaitingCircle();
        Assert.True(circle.activeSelf);
        DefaultUI.CloseWaitingCircle();
        Assert.False(circle.activeSelf);
    }

    [Fact]
    public void OverlaysShowAndHideOnTheirTimers()
    {
        Fresh();
        DefaultUI.ShowNotNet();
        GameObject notNet = GameObject.Find("NotNetTips(Clone)");
        DefaultUI.CloseNotNet();
        Assert.False(notNet.activeSelf);

        DefaultUI.ShowScreenFlash(Color.red);
        GameObject flash = GameObject.Find("ScreenFlash(Clone)");
        Assert.Equal(Color.red, flash.GetComponent<UISprite>().color);
        DefaultUI.ShowScreenWord("胜利");
        GameObject word = GameObject.Find("ScreenWord(Clone)");
        Assert.Equal("胜利", word.GetComponent<UILabel>().text);
        bool faded = false;
        // Fades from black to clear over 0.5 seconds and calls back when done.
        DefaultUI.FadeOutScreenColor(0.5f, Color.black, new Color(0f, 0f, 0f, 0f), () => faded = true);
        Assert.True(DefaultUI.IsScreenFadeOut());

        // After 35 frames the fade has finished and called back, and the flash is gone while the
        // screen word is still up; 65 more frames, 100 in all, hide the word.
        EngineLoop.Run(35);
        Assert.True(faded);
        Assert.Equal(new Color(0f, 0f, 0f, 0f), GameObject.Find("ScreenColorModulate(Clone)").GetComponent<UISprite>().color);
        Assert.False(flash.activeSelf);
        Assert.True(word.activeSelf);
        EngineLoop.Run(65);
        Assert.False(word.activeSelf);
        DefaultUI.HideFadeOutScreenColor();
        Assert.False(DefaultUI.IsScreenFadeOut());
    }

    [Fact]
    public void AButtonClickRunsItsHandlerAndHoldingItRepeats()
    {
        Fresh();
        MyButton btn = NewButton();
        int clicks = 0, repeats = 0;
        btn.handler = b => clicks++;
        btn.pressCallBack = b => repeats++;
        Click(btn.gameObject);
        // A plain click runs the handler only.
        Assert.Equal((1, 0), (clicks, repeats));

        // A 55-frame hold fires pressCallBack twice, and the release alone raises clicks from 1 to
        // 2.
        Hold(btn, 55);
        Assert.Equal((2, 2), (clicks, repeats));

        // Once the button is disabled and a frame has passed, a click no longer reaches the
        // handler.
        btn.isEnabled = false;
        EngineLoop.Step();
        Click(btn.gameObject);
        Assert.Equal(2, clicks);
    }

    [Fact]
    public void ALongPressCanStandInsteadOfTheClickAndAShortPressOnlyClicks()
    {
        Fresh();
        MyButton btn = NewButton();
        int clicks = 0, longs = 0;
        btn.handler = b => clicks++;
        btn.longPressCallBack = b => longs++;
        // With the flag true, a hold that outlasts 0.5 seconds stands in for the click: after 45
        // frames the long-press count is 1 and clicks stay at 1.
        btn.SetLongPressTime(0.5f, true);
        Click(btn.gameObject);
        Assert.Equal((1, 0), (clicks, longs));

        Hold(btn, 45);
        Assert.Equal((1, 1), (clicks, longs));

        // Without the flag, the same hold gives both: clicks and long presses each reach 2.
        btn.SetLongPressTime(0.5f);
        Hold(btn, 45);
        Assert.Equal((2, 2), (clicks, longs));
    }

    [Fact]
    public void ATabBarSwitchesTabsAndSlidesItsHighlight()
    {
        Fresh();
        GameObject tab = new GameObject("tab");
        tab.AddComponent<UISprite>().spriteName = "tab_2";
        tab.AddComponent<BoxCollider>();
        tab.AddComponent<ToggleButton>();
        new GameObject("l_text").AddComponent<UILabel>().transform.parent = tab.transform;
        tab.SetActive(false);
        GameObject go = new GameObject("tabs");
        // The bar stays inactive while its fields are set, so on activation it already has the
        // template, the texts and the highlight.
        go.SetActive(false);
        ScrollTabBar bar = go.AddComponent<ScrollTabBar>();
        bar.tabObject = new[] { tab };
        bar.tabText = new[] { "一", "二", "三" };
        bar.scrollSprite = new GameObject("highlight").AddComponent<TweenPosition>();
        go.SetActive(true);
        List<int> changes = new List<int>();
        bar.selectionChangeHander = i => changes.Add(i);
        EngineLoop.Step();

        ToggleButton second = bar.GetItem(1);
        Assert.Equal("二", second.text);
        // The clicked tab shows tab_1 and the others keep tab_2. After 35 frames the highlight
        // tween has reached the selected tab's x.
        Click(second.gameObject);
        Assert.Equal(1, bar.SelectedIndex);
        Assert.Equal("tab_1", second.backgroundSprite.spriteName);
        Assert.Equal("tab_2", bar.GetItem(0).backgroundSprite.spriteName);
        EngineLoop.Run(35);
        Assert.Equal(second.transform.localPosition.x, bar.scrollSprite.transform.localPosition.x);

        // An index past the last of the three tabs selects index 2, and each change is reported
        // once, giving 1 then 2.
        bar.SelectedIndex = 5;
        Assert.Equal(bar.GetItem(2), bar.SelectedItem);
        Assert.Equal(new List<int> { 1, 2 }, changes);
    }

    [Fact]
    public void ANumberSelectStepsOnlyWithinItsBounds()
    {
        Fresh();
        GameObject go = new GameObject("ns");
        new GameObject("l_num1").AddComponent<UILabel>().transform.parent = go.transform;
        go.AddComponent<UICenterOnChild>();
        NumberSelect ns = go.AddComponent<NumberSelect>();
        // Five labels result in all, counting the l_num1 template.
        ns.CreateAllNum(5);
        EngineLoop.Step();

        // The selected value's label gets the green colour code, and the other labels get the
        // other code.
        ns.Index = 3;
        EngineLoop.Step();
        Assert.Equal(3, ns.Index);
        UILabel[] labels = go.GetComponentsInChildren<UILabel>();
        Assert.Equal(5, labels.Length);
        Assert.Equal("[00ff00]3[-]", labels[2].text);
        Assert.Equal("[582c29]1[-]", labels[0].text);

        // Both 6 and 0 lie outside 1 to 5 and are ignored, so the index stays 3; 5, the upper
        // bound, is accepted.
        ns.Index = 6;
        ns.Index = 0;
        EngineLoop.Step();
        Assert.Equal(3, ns.Index);
        ns.Index = 5;
        EngineLoop.Step();
        Assert.Equal(5, ns.Index);
    }

    /// <summary>A rich text label of the given width, 20 px font and text, after its first frame.</summary>
    static RichTextField RichText(int width, string text)
    {
        Fresh();
        Object.Instantiate(Resources.Load("UICamera"));
        GameObject go = new GameObject("rt");
        UILabel label = go.AddComponent<UILabel>();
        label.width = width;
        label.fontSize = 20;
        label.text = text;
        go.AddComponent<BoxCollider>();
        // The child label named face is where the face overlay text is read from, through
        // rt.MyFace.
        new GameObject("face").AddComponent<UILabel>().transform.parent = go.transform;
        RichTextField rt = go.AddComponent<RichTextField>();
        EngineLoop.Step();
        return rt;
    }

    [Fact]
    public void RichTextPutsEachFaceCodeOverItsSpacerLine()
    {
        // Each face code becomes a space and a full-width spacer in the shown text. The link
        // markup is dropped, leaving "sword" in the text and "item:42" in clickRectList, and
        // faceList keeps each face's line.
        RichTextField rt = RichText(400, "hello@001\nab[a event=\"item:42\"]sword[/a]@002");

        Assert.Equal("hello 　\nabsword 　", rt.text);
        Assert.Equal("item:42", rt.clickRectList[0].message);
        Assert.Equal((0, 1), (rt.faceList[0].line, rt.faceList[1].line));
        // The overlay's spaces (8 px) put each face where its spacer starts: x 50 on line 0, x 70 on line 1.
        Assert.Equal("       @001\n         @002", rt.MyFace.text);
    }

    [Fact]
    public void ALinkThatWrapsGetsATailRectFromTheStartOfTheNextLine()
    {
        RichTextField rt = RichText(60, "abcd[a event=\"item:42\"]sword[/a]");

        // Wrapped as "abcdsw\nord" (10 px a glyph): "sw" ends line 0, "ord" starts line 1; each rect is
        // widened by the font size to the left.
        Assert.Equal(new[] { (4, 2), (7, 3) }, rt.clickRectList.Select(c => (c.startIndex, c.length)));
        Assert.Equal(new Rect(20, 0, 40, 20), Assert.Single(rt.clickRectList[0].rects));
        Assert.Equal(new Rect(-20, 20, 50, 20), Assert.Single(rt.clickRectList[1].rects));
    }

    [Fact]
    public void TheLoadingScreenShowsItsTitleBeforeThePercentage()
    {
        Fresh();
        Object.Instantiate(Resources.Load("UICamera"));
        // A progress of 0.5 is shown as "50.00%" after the title, and the second string goes to
        // the hint label.
        DefaultUI.ShowLoading("更新资源 ", "请稍候", 0.5f);
        Transform progress = GameObject.Find("UILoading(Clone)").transform.Find("p_progress");
        Assert.Equal("更新资源 50.00%", progress.Find("l_loadingHint").GetComponent<UILabel>().text);
        Assert.Equal("请稍候", progress.Find("l_loadingrandomHint").GetComponent<UILabel>().text);
    }
}
