/*
 * Drives the battle screen: it turns soldier-count events into a two-sided strength bar, shows
 * both players' names and cups, lets the player choose what share of troops to send and saves that
 * choice, and forwards HUD calls to a UIHud child. It reacts to GameDispatcher events through
 * listeners added in InitComponent and Start and removed in OnDestroy. When a result arrives it is
 * stored, and the win, draw or detail panel is chosen by where the local role id appears. A win
 * also starts a timed firework sequence that Update runs until, three seconds later, it swaps to
 * the detail panel.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

//战斗场景UI
public class UIFight : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key under which the chosen send percent is kept, so the next battle screen
    /// restores it.
    /// </summary>
    private const string SEND_NUM = "SEND_NUM";
    /// <summary>
    /// Each bar is MIN_LENGTH plus its share of CENTER_LENGTH (505), so a side with no soldiers is
    /// still 45 wide and a side with all of them is 550.
    /// </summary>
    private const int MAX_LENGTH = 550;
    private const int MIN_LENGTH = 45;
    private const int CENTER_LENGTH = MAX_LENGTH - MIN_LENGTH;

    private MyButton btn_giveup;
    private MyButton btn_percent25;
    private MyButton btn_percent50;
    private MyButton btn_percent75;
    private MyButton btn_percent100;
    private UISprite s_myNum_bg;
    private UISprite s_enemyNum_bg;
    private UILabel l_myNum;
    private UILabel l_enemyNum;
    private UILabel l_myCup;
    private UILabel l_myName;
    private UILabel l_enemyCup;
    private UILabel l_enemyName;
    private UILabel l_time;
    private UIHud hud;
    private UIWin win;
    private UIDraw draw;
    private UIResultDetail detail;
    private GameObject fireGo;
    private GameObject p_fire1;
    private GameObject p_fire2;
    private GameObject p_fire3;
    private GameObject p_fire4;
    /// <summary>
    /// True while Update is running the win firework sequence.
    /// </summary>
    private bool showFire = false;
    private bool fireFirstShow = true;
    /// <summary>
    /// Absolute realtime stamps: showFireTime is when the sequence started, and the others are when
    /// each delayed anchor turns on. Each is set to float.MaxValue once it has fired.
    /// </summary>
    private float showFireTime;
    private float showFire2Time;
    private float showFire3Time;
    private float showFire4Time;

    /// <summary>
    /// Guards InitComponent so the lookups and listener registration happen once, even if it is
    /// called again after Awake.
    /// </summary>
    private bool init = false;
    private int percent = 0;

    private void Awake()
    {
        InitComponent();
    }

    public void InitComponent()
    {
        if (init == false)
        {
            PropsProxy pps = GetComponent<PropsProxy>();
            this.btn_giveup = pps.Get<MyButton>("btn_giveup");
            this.btn_percent25 = pps.Get<MyButton>("btn_percent25");
            this.btn_percent50 = pps.Get<MyButton>("btn_percent50");
            this.btn_percent75 = pps.Get<MyButton>("btn_percent75");
            this.btn_percent100 = pps.Get<MyButton>("btn_percent100");
            this.s_myNum_bg = pps.Get<UISprite>("s_progress_fg1");
            this.s_enemyNum_bg = pps.Get<UISprite>("s_progress_fg2");
            this.l_myNum = pps.Get<UILabel>("l_num1");
            this.l_enemyNum = pps.Get<UILabel>("l_num2");
            this.l_myCup = pps.Get<UILabel>("l_myCup");
            this.l_myName = pps.Get<UILabel>("l_myName");
            this.l_enemyCup = pps.Get<UILabel>("l_enemyCup");
            this.l_enemyName = pps.Get<UILabel>("l_enemyName");
            this.l_time = pps.Get<UILabel>("l_time");
            this.hud = pps.GetGameObject("HUDRoot").AddComponent<UIHud>();
            this.win = pps.GetGameObject("p_win").AddComponent<UIWin>();
            this.draw = pps.GetGameObject("p_draw").AddComponent<UIDraw>();
            this.detail = pps.GetGameObject("p_result_detail").AddComponent<UIResultDetail>();
            this.p_fire1 = pps.GetGameObject("p_fire1");
            this.p_fire2 = pps.GetGameObject("p_fire2");
            this.p_fire3 = pps.GetGameObject("p_fire3");
            this.p_fire4 = pps.GetGameObject("p_fire4");
            this.init = true;
            // Defaults to 100 when nothing is stored. A stored value other than 25, 50, 75 or 100
            // leaves every button's look unchanged.
            this.percent = PlayerPrefs.GetInt(SEND_NUM, 100);
            ChangePercentButtonState(this.percent);
            // The soldier-count and player-info listeners are added here, in the once-only init.
            // The result listeners are added in Start.
            GameDispatcher.AddEventListener<List<game.modules.battle.BloolInfo>>("WAR_CHANGE_SOLDIER_NUM", OnChangeSoldierNum);
            GameDispatcher.AddEventListener<p_fight_role, p_fight_role>("WAR_PLAYER_INFO", SetPlayerInfo);
        }

    }

    void Start()
    {
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_giveup, OnClickGiveUp);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_percent25, OnClickPercentBtn);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_percent50, OnClickPercentBtn);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_percent75, OnClickPercentBtn);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_percent100, OnClickPercentBtn);
        GameDispatcher.AddEventListener<m_fight_result_toc, List<p_fight_role>>("SHOW_RESULT", ShowFightResult);
        GameDispatcher.AddEventListener("SHOW_DETAIL", CloseFightResult);
        GameDispatcher.AddEventListener("CLOSE_RESULT", CloseDetailResult);

        // fireGo stays null until this callback runs. A win before then shows no firework clones,
        // and because fireFirstShow stays true, the clones are made on the first win after
        // loading.
        Engine.ResourceManager.Instance.DownLoadBundle("Effects/UI/UIFireEffect.assetbundle", str =>
        {
            // Keeps the bundle's main asset as the prefab to clone later, then releases the bundle
            // entry.
            this.fireGo = Engine.ResourceManager.Instance.GetResource("Effects/UI/UIFireEffect.assetbundle").MainAsset as GameObject;
            Engine.ResourceManager.Instance.DestoryResource("Effects/UI/UIFireEffect.assetbundle", false, true);
        }, 90);
    }

    // A battle UI that is not kept across scene loads is destroyed with the scene; its listeners go
    // with it, so a later battle's events do not reach it.
    void OnDestroy()
    {
        GameDispatcher.RemoveEventListener<List<game.modules.battle.BloolInfo>>("WAR_CHANGE_SOLDIER_NUM", OnChangeSoldierNum);
        GameDispatcher.RemoveEventListener<p_fight_role, p_fight_role>("WAR_PLAYER_INFO", SetPlayerInfo);
        GameDispatcher.RemoveEventListener<m_fight_result_toc, List<p_fight_role>>("SHOW_RESULT", ShowFightResult);
        GameDispatcher.RemoveEventListener("SHOW_DETAIL", CloseFightResult);
        GameDispatcher.RemoveEventListener("CLOSE_RESULT", CloseDetailResult);
    }
    void Update()
    {
        // Each delayed anchor turns on in the first frame after its stamp. For a win at t=10,
        // fire3 appears at 10.2, fire2 at 10.4 and fire4 at 10.6, and the sequence ends in the
        // first frame after 13.
        if (showFire)
        {
            if (Time.realtimeSinceStartup - showFire2Time > 0)
            {
                NGUITools.SetActive(this.p_fire2, true);
                // With the stamp at MaxValue the difference stays negative, so the anchor is not
                // reactivated every frame.
                showFire2Time = float.MaxValue;
            }
            if (Time.realtimeSinceStartup - showFire3Time > 0)
            {
                NGUITools.SetActive(this.p_fire3, true);
                showFire3Time = float.MaxValue;
            }
            if (Time.realtimeSinceStartup - showFire4Time > 0)
            {
                NGUITools.SetActive(this.p_fire4, true);
                showFire4Time = float.MaxValue;
            }

            if (Time.realtimeSinceStartup - showFireTime > 3)
            {
                showFire = false;
                // Hides the win or draw panel and opens the detail panel with the stored result,
                // the same as the SHOW_DETAIL event does.
                CloseFightResult();
            }
        }
    }

    public void ShowHudUpgradeMenu(Vector3 worldPosition, UIHudUpdateMenu.MenuItemData[] datas)
    {
        this.hud.ShowHudUpgradeMenu(worldPosition, datas);
    }

    public void HideUpdateMenu()
    {
        this.hud.HideUpdateMenu();
    }

    public void ShowBuildingNumber(Vector3 worldPosition, int buildingId, int number, int max)
    {
        this.hud.ShowBuildingNumber(worldPosition, buildingId, number, max);
    }

    public void HideBuildingNumber(int buildingId)
    {
        this.hud.HideBuildingNumber(buildingId);
    }

    public void UpdateBuildingNumber(int buildingId, int number, int max)
    {
        this.hud.UpdateBuildingNumber(buildingId, number, max);
    }

    /// <summary>
    /// Hides the upgrade menu and returns every number badge and floating text to UIHud's pools for
    /// reuse.
    /// </summary>
    public void Dispose()
    {
        this.HideUpdateMenu();
        this.hud.DisposeAllNumber();
        this.hud.DisposeAllHudText();
    }
    public void ShowHudText(Vector3 worldPosition, string str)
    {
        this.hud.ShowHudText(worldPosition, str);
    }

    private void OnClickGiveUp(MyButton btn)
    {
       // Only the OK button in the alert leads to OnClickGiveUpAlert and the WAR_GIVEUP dispatch.
       DefaultUI.ShowAlert("你确定放弃比赛？", MyButton.ButtonType.OKAndCancel, this.OnClickGiveUpAlert);
    }

    private void OnClickGiveUpAlert(MyButton btn)
    {
        GameDispatcher.Dispatch("WAR_GIVEUP");
    }

    //战斗物资相关
    private void OnClickPercentBtn(MyButton btn)
    {
        // Stays 0 if btn is none of the four. In that case 0 is dispatched and saved, and
        // ChangePercentButtonState leaves the buttons as they were.
        int percent = 0;
        if (btn == btn_percent25)
        {
            percent = 25;
        }
        if (btn == btn_percent50)
        {
            percent = 50;
        }
        if (btn == btn_percent75)
        {
            percent = 75;
        }
        if (btn == btn_percent100)
        {
            percent = 100;
        }
        // First broadcasts the choice, then updates the buttons, then saves it so InitComponent
        // restores it next time.
        GameDispatcher.Dispatch("WAR_SET_PERCENT", percent);
        ChangePercentButtonState(percent);
        PlayerPrefs.SetInt(SEND_NUM, percent);
    }

    private void ChangePercentButtonState(int percent)
    {
        // For each known value exactly one button is shown as selected. Any other value falls to
        // default and changes nothing.
        switch (percent)
        {
            case 25:
                SelectPercentButton(btn_percent25, true);
                SelectPercentButton(btn_percent50, false);
                SelectPercentButton(btn_percent75, false);
                SelectPercentButton(btn_percent100, false);
                break;
            case 50:
                SelectPercentButton(btn_percent25, false);
                SelectPercentButton(btn_percent50, true);
                SelectPercentButton(btn_percent75, false);
                SelectPercentButton(btn_percent100, false);
                break;
            case 75:
                SelectPercentButton(btn_percent25, false);
                SelectPercentButton(btn_percent50, false);
                SelectPercentButton(btn_percent75, true);
                SelectPercentButton(btn_percent100, false);
                break;
            case 100:
                SelectPercentButton(btn_percent25, false);
                SelectPercentButton(btn_percent50, false);
                SelectPercentButton(btn_percent75, false);
                SelectPercentButton(btn_percent100, true);
                break;
            default:
                break;
        }
    }

    private void SelectPercentButton(MyButton btn, bool selected)
    {
        UISprite sprite = btn.gameObject.GetComponent<UISprite>();
        if (selected)
        {
            // Replace swaps every '1' character in the sprite name for '2', and the else branch
            // swaps back. Each button's two looks must be sprites whose names differ only in that
            // digit. Repeating a call with the same flag leaves the name unchanged.
            sprite.spriteName = sprite.spriteName.Replace("1", "2");
        }
        else
        {
            sprite.spriteName = sprite.spriteName.Replace("2", "1");
        }
    }

    private void OnChangeSoldierNum(List<game.modules.battle.BloolInfo> list)
    {
        // A side missing from the list stays at 0. Only GREEN counts as the player and YELLOW as
        // the enemy, and other colours are ignored. If a colour appears twice, its last entry
        // wins.
        int myNum = 0;
        int enemyNum = 0;
        bool myMax = false;
        bool enemyMax = false;
        for (int i = 0; i < list.Count; i++)
        {
            switch (list[i].color)
            {
                case game.modules.battle.ARMY_COLOR.GREEN:
                    myNum = list[i].hp;
                    myMax = (list[i].hp == list[i].max_hp);
                    break;
                case game.modules.battle.ARMY_COLOR.YELLOW:
                    enemyNum = list[i].hp;
                    enemyMax = (list[i].hp == list[i].max_hp);
                    break;
            }
        }

        // Example: my 30 and enemy 10 give myRate 0.75, so the widths are 45+378=423 and
        // 45+(int)126.25=171. The int cast truncates, so the two widths can sum to 594 rather than
        // 595.
        float myRate = (float)myNum / (myNum + enemyNum);
        float enemyRate = 1f - myRate;
        s_myNum_bg.width = MIN_LENGTH + (int)(CENTER_LENGTH * myRate);
        s_enemyNum_bg.width = MIN_LENGTH + (int)(CENTER_LENGTH * enemyRate);

        // "MAX" is appended only when that side's hp equals its max_hp.
        if (myMax)
        {
            l_myNum.text = myNum.ToString() + "MAX";
        }
        else
        {
            l_myNum.text = myNum.ToString();
        }

        if (enemyMax)
        {
            l_enemyNum.text = enemyNum.ToString() + "MAX";
        }
        else
        {
            l_enemyNum.text = enemyNum.ToString();
        }

        // Both widths are ints, so this uses integer division. In the example above, my label goes
        // to x=(423-595)/2=-86 and the enemy label to (595-171)/2=212. y is kept and z is reset to
        // 0.
        l_myNum.transform.localPosition = new Vector3((s_myNum_bg.width - 595) / 2, l_myNum.transform.localPosition.y, 0);
        l_enemyNum.transform.localPosition = new Vector3((595 - s_enemyNum_bg.width) / 2, l_enemyNum.transform.localPosition.y, 0);
    }

    private void SetPlayerInfo(p_fight_role playerInfo, p_fight_role enemyInfo)
    {
        l_myCup.text = playerInfo.cup.ToString();
        l_myName.text = playerInfo.role_name;
        l_enemyCup.text = enemyInfo.cup.ToString();
        l_enemyName.text = enemyInfo.role_name;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Both bars start at 297, which is MIN_LENGTH plus the truncated half of CENTER_LENGTH
        // (252), and both labels stay empty until the first soldier-count event.
        int initLength = 45 + 252;
        l_myNum.text = string.Empty;
        l_enemyNum.text = string.Empty;
        s_myNum_bg.width = initLength;
        s_enemyNum_bg.width = initLength;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Set by ShowFightResult so the detail panel can be filled later, when the win or draw panel
    /// is closed by event or by the timer.
    /// </summary>
    private Game.m_fight_result_toc mResult;
    private List<p_fight_role> mRoleList;

    private void ShowFightResult(m_fight_result_toc result, List<p_fight_role> roleList)
    {
        mResult = result;
        mRoleList = roleList;

        // Checks win, then draw, then lose, and the first match returns. If the local role is in
        // none of the lists, nothing is shown.
        for (int i = 0; i < result.win_roles.Count; i++)
        {
            if (result.win_roles[i].id == Global.Instance.role.id)
            {
                // The cup shown is the stored arena cup plus this role's cup from the result, cast
                // to uint.
                ShowWin(Global.Instance.role.name, Global.Instance.arena.cup + (uint)result.win_roles[i].cup, result);
                return;
            }
        }

        for (int i = 0; i < result.draw_roles.Count; i++)
        {
            if (result.draw_roles[i].id == Global.Instance.role.id)
            {
                ShowDraw(result, roleList);
                return;
            }
        }

        for (int i = 0; i < result.lose_roles.Count; i++)
        {
            if (result.lose_roles[i].id == Global.Instance.role.id)
            {
                // A loss skips any win or draw panel and goes straight to the detail panel.
                ShowDetailResult();
                return;
            }
        }
    }

    private void CloseFightResult()
    {
        if (win.gameObject.activeSelf)
        {
            NGUITools.SetActive(win.gameObject, false);
        }

        if (draw.gameObject.activeSelf)
        {
            NGUITools.SetActive(draw.gameObject, false);
        }

        ShowDetailResult();
    }

    public void ShowWin(string name, uint cup, m_fight_result_toc result)
    {
        NGUITools.SetActive(win.gameObject, true);
        win.SetInfo(name, cup, result);

        // The firework effect is cloned under each anchor only once, on the first win after the
        // prefab has loaded. Later wins reuse those clones by toggling the anchors.
        if (fireFirstShow && this.fireGo != null)
        {
            InitFire(p_fire1.transform);
            InitFire(p_fire2.transform);
            InitFire(p_fire3.transform);
            InitFire(p_fire4.transform);
            fireFirstShow = false;
        }
        // Only fire1 shows at once. The other three start hidden and are turned on by Update.
        NGUITools.SetActive(this.p_fire1, true);
        NGUITools.SetActive(this.p_fire2, false);
        NGUITools.SetActive(this.p_fire3, false);
        NGUITools.SetActive(this.p_fire4, false);

        showFire = true;
        showFireTime = Time.realtimeSinceStartup;
        // The stamps are staggered, so the reveal order is fire1, fire3, fire2, fire4.
        showFire3Time = Time.realtimeSinceStartup + 0.2f;
        showFire2Time = Time.realtimeSinceStartup + 0.4f;
        showFire4Time = Time.realtimeSinceStartup + 0.6f;
    }

    private void InitFire(Transform parent)
    {
        // Each clone is parented to its anchor at the local origin with unit scale.
        GameObject go = UnityEngine.Object.Instantiate(this.fireGo) as GameObject;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    public void ShowDraw(m_fight_result_toc result, List<p_fight_role> roleList)
    {
        NGUITools.SetActive(draw.gameObject, true);
        draw.SetInfo(result, roleList);
    }

    /// <summary>
    /// Fills the panel from mResult and mRoleList, so it relies on ShowFightResult having stored a
    /// result first.
    /// </summary>
    private void ShowDetailResult()
    {
        NGUITools.SetActive(detail.gameObject, true);
        detail.SetInfo(mResult, mRoleList);
    }

    private void CloseDetailResult()
    {
        // Runs on the CLOSE_RESULT event.
        NGUITools.SetActive(detail.gameObject, false);
    }
}
