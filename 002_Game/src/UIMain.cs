/*
 * Drives the main lobby view. Awake looks up its labels, buttons and widgets by name through the
 * PropsProxy component, Start wires the button clicks and global property events, and OnDestroy
 * removes those event listeners. ShowMain fills every label from the role and coin data held by
 * the Global singleton. The change handlers later refresh single labels from that same source as
 * events arrive. The level bar is scaled against the width the sprite had in Awake, which serves
 * as the full-bar width.
 */
using Game;
using UnityEngine;

public class UIMain : MonoBehaviour 
{
#region 控件

    private GameObject mainGo;
    private UILabel l_player_name;
    private UILabel l_guild_name;
    private UILabel l_diamond_num;
    private UILabel l_gold_num;

    private UILabel l_lv;
 
    private UILabel l_lv_pregress;
 
    private UISprite s_lv_progress_fg;
 
    private MyButton btn_option;
 
    private MyButton btn_rank;
 
    private MyButton btn_train;

    private MyButton btn_mail;

    private MyButton btn_switch;

#endregion
    
    private UIWidget ignore_top;

    private UIWidget ignore_left;

    private UIWidget ignore_right;

    private UIWidget ignore_bottom;

    private GameObject p_player;

    /// <summary>
    /// Full width of the experience bar sprite, captured once in Awake.
    /// </summary>
    private int lv_progress_fg_width;

    private UIArena arena;

    void Awake()
    {

        PropsProxy prosProxy = GetComponent<PropsProxy>();

        mainGo = prosProxy.GetGameObject("p_main");
 
        l_player_name = prosProxy.Get<UILabel>("l_player_name");
        
        l_guild_name = prosProxy.Get<UILabel>("l_guild_name");

        l_diamond_num = prosProxy.Get<UILabel>("l_diamond_num");
 
        l_gold_num = prosProxy.Get<UILabel>("l_gold_num");

        l_lv = prosProxy.Get<UILabel>("l_lv");

        l_lv_pregress = prosProxy.Get<UILabel>("l_lv_pregress");

        s_lv_progress_fg = prosProxy.Get<UISprite>("s_lv_progress_fg");

        // This must be read before ShowMain or OnExpChange resize the sprite, or the stored full
        // width would already be scaled down.
        lv_progress_fg_width = s_lv_progress_fg.width;

        btn_option = prosProxy.Get<MyButton>("btn_option");

        btn_rank = prosProxy.Get<MyButton>("btn_rank");

        btn_train = prosProxy.Get<MyButton>("btn_train");

        btn_mail = prosProxy.Get<MyButton>("btn_mail");

        btn_switch = prosProxy.Get<MyButton>("btn_switch");

        p_player = prosProxy.GetGameObject("p_player_icon");

        ignore_top = prosProxy.Get<UIWidget>("ignore_top");

        ignore_left = prosProxy.Get<UIWidget>("ignore_left");

        ignore_right = prosProxy.Get<UIWidget>("ignore_right");

        ignore_bottom = prosProxy.Get<UIWidget>("ignore_bottom");

        // The arena panel gets a new UIArena component attached at runtime.
        arena = prosProxy.GetGameObject("p_arena").AddComponent<UIArena>();

        // The switch button starts hidden.
        NGUITools.SetActive(btn_switch.gameObject, false);
    }

    // Use this for initialization
    void Start()
    {
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_option, OnClickOption);

        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_rank, OnClickRank);

        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_train, OnClickTrain);

        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_mail, OnClickMail);

        ButtonHandlePlaySound.AddPlaySoundButtonHandle(btn_switch, OnClickMail);

        UIEventListener.Get(p_player).onClick = OnClickPlayerInfo;

        // The handlers take no arguments and reread the Global singleton, so an event only signals
        // that a value changed.
        GameDispatcher.AddEventListener("NAME_CHANGE", this.OnNameChange);

        GameDispatcher.AddEventListener("LV_CHANGE", this.OnLvChange);

        GameDispatcher.AddEventListener("EXP_CHANGE", this.OnExpChange);

        GameDispatcher.AddEventListener("GOLD_CHANGE", this.OnGoldChange);

        // COPPER_CHANGE refreshes l_gold_num, which shows coin.copper, while l_diamond_num shows
        // coin.gold.
        GameDispatcher.AddEventListener("COPPER_CHANGE", this.OnDiamondChange);
    }

    // A main view that is not kept across scene loads is destroyed with the scene; its listeners go
    // with it.
    void OnDestroy()
    {
        GameDispatcher.RemoveEventListener("NAME_CHANGE", this.OnNameChange);
        GameDispatcher.RemoveEventListener("LV_CHANGE", this.OnLvChange);
        GameDispatcher.RemoveEventListener("EXP_CHANGE", this.OnExpChange);
        GameDispatcher.RemoveEventListener("GOLD_CHANGE", this.OnGoldChange);
        GameDispatcher.RemoveEventListener("COPPER_CHANGE", this.OnDiamondChange);
    }

    public void ShowMain()
    {
        mainGo.SetActive(true);

        Game.p_role_base roleBase = Singleton<Global>.Instance.role;

        Game.p_role_coin roleCoin = Singleton<Global>.Instance.coin;

        // The exp value GetLvValue returns for the role's level is the denominator for both the
        // progress text and the bar.
        int expValue = Singleton<Global>.Instance.GetLvValue(roleBase.lv).exp;

        l_player_name.text = roleBase.name;

        l_guild_name.text = string.Empty;

        l_diamond_num.text = roleCoin.gold.ToString();

        l_gold_num.text = roleCoin.copper.ToString();

        l_lv.text = roleBase.lv.ToString();

        l_lv_pregress.text = roleBase.exp + "/" + expValue;

        // Float division keeps the fraction; for example, exp 50 of 100 with a full width of 200
        // gives a bar 100 wide, and the int cast truncates toward zero.
        s_lv_progress_fg.width = (int)((float)roleBase.exp / expValue * lv_progress_fg_width); 
    }

    public void HiddenMain()
    {
        // Only the panel is hidden; the listeners stay registered and keep updating the labels.
        mainGo.SetActive(false);
    }

    private void OnClickOption(MyButton btn)
    {
        GameDispatcher.Dispatch("SHOW_SETTING_PANEL");
    }

    private void OnClickRank(MyButton btn)
    {

       
    }

    private void OnClickTrain(MyButton btn)
    {
        // Each click builds a new MovieClip from URLConst.BUILD_IN_PROGRESS_EFF and plays it with
        // true passed to Play.
        MovieClip movieClip = new MovieClip(URLConst.BUILD_IN_PROGRESS_EFF);

        movieClip.Play(true);
    }

    private void OnClickMail(MyButton btn)
    {
        // Sends two GM command strings through the socket, one after the other.
        SystemController.Instance.RequestGm("arena_cup,200");
        SystemController.Instance.RequestGm("win_cnt,1");
    }

	private void OnClickSwitch(MyButton btn)
	{
		SystemController.Instance.SwitchUser ();
	}

    private void OnClickPlayerInfo(GameObject go)
    {
        GameDispatcher.Dispatch("SHOW_INFO_PANEL");
    }

	#region 属性变化

    private void OnNameChange()
    {
        l_player_name.text = Singleton<Global>.Instance.role.name;
    }

    private void OnLvChange()
    {
        l_lv.text = Singleton<Global>.Instance.role.lv.ToString();
    }

    private void OnExpChange()
    {
        Game.p_role_base roleBase = Singleton<Global>.Instance.role;

        // Repeats the ShowMain calculation so the text and the bar stay in step after exp changes.
        int expValue = Singleton<Global>.Instance.GetLvValue(roleBase.lv).exp;

        l_lv_pregress.text = roleBase.exp + "/" + expValue;

        s_lv_progress_fg.width = (int)((float)roleBase.exp / expValue * lv_progress_fg_width); 
    }

    private void OnGoldChange()
    {
        l_diamond_num.text = Singleton<Global>.Instance.coin.gold.ToString();
    }

    private void OnDiamondChange()
    {
        l_gold_num.text = Singleton<Global>.Instance.coin.copper.ToString();
    }

    #endregion

    public void IngoreEvent(Rect rect)
    {
        // Only the right-hand ignore widget is activated here, while NotIngoreEvent deactivates
        // all four.
        NGUITools.SetActive(ignore_right.gameObject, true);
    }

    public void NotIngoreEvent()
    {
        NGUITools.SetActive(ignore_left.gameObject, false);

		NGUITools.SetActive(ignore_top.gameObject, false);
			
		NGUITools.SetActive(ignore_right.gameObject, false);

        NGUITools.SetActive(ignore_bottom.gameObject, false);
    }

 




}
