/*
 * A four-button building menu. ShowMenu sets each button's hit box, sprite look and label from one
 * MenuItemData. Each click dispatches a building event and then asks MainViewController to hide
 * the menu: button 1 changes to camp, button 2 upgrades, button 3 changes to tower and button 4
 * changes to weapon house. Awake adds a private UIHudUpdateItem to each button to hold its sprites
 * and label.
 */
using UnityEngine;

public class UIHudUpdateMenu : MonoBehaviour
{
    /// <summary>
    /// State for one button: enable switches its collider and its _1/_2 sprites, and textVisible
    /// shows or hides the label that holds text.
    /// </summary>
    public class MenuItemData
    {
        public bool enable;
        public bool textVisible;
        public string text;
    }

    private MyButton btn_upgrade1;
    private MyButton btn_upgrade2;
    private MyButton btn_upgrade3;
    private MyButton btn_upgrade4;

    private UIHudUpdateItem item1;
    private UIHudUpdateItem item2;
    private UIHudUpdateItem item3;
    private UIHudUpdateItem item4;

    void Awake()
    {
        PropsProxy pps = GetComponent<PropsProxy>();
        this.btn_upgrade1 = pps.Get<MyButton>("btn_upgrade1");
        this.item1 = this.btn_upgrade1.gameObject.AddComponent<UIHudUpdateItem>();
        this.btn_upgrade2 = pps.Get<MyButton>("btn_upgrade2");
        this.item2 = this.btn_upgrade2.gameObject.AddComponent<UIHudUpdateItem>();
        this.btn_upgrade3 = pps.Get<MyButton>("btn_upgrade3");
        this.item3 = this.btn_upgrade3.gameObject.AddComponent<UIHudUpdateItem>();
        this.btn_upgrade4 = pps.Get<MyButton>("btn_upgrade4");
        this.item4 = this.btn_upgrade4.gameObject.AddComponent<UIHudUpdateItem>();
    }

    void Start()
    {
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_upgrade1, OnClickUpgrade1);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_upgrade2, OnClickUpgrade2);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_upgrade3, OnClickUpgrade3);
        ButtonHandlePlaySound.AddPlaySoundButtonHandle(this.btn_upgrade4, OnClickUpgrade4);
    }

    /// <summary>
    /// datas must hold at least four entries. Entry i drives button i+1.
    /// </summary>
    public void ShowMenu(MenuItemData[] datas)
    {
        this.item1.SetButtonState(datas[0]);
        this.item2.SetButtonState(datas[1]);
        this.item3.SetButtonState(datas[2]);
        this.item4.SetButtonState(datas[3]);
    }

    private void OnClickUpgrade1(MyButton btn)
    {
        GameDispatcher.Dispatch("WAR_CHANGE_BUILDING", game.modules.battle.BUILDING_TYPE.CAMP);
        BaseController<Game.MainViewController>.Instance.HideUpgradeMenu();
    }

    private void OnClickUpgrade2(MyButton btn)
    {
        GameDispatcher.Dispatch("WAR_UPGRADE_BUILDING");
        BaseController<Game.MainViewController>.Instance.HideUpgradeMenu();
    }

    private void OnClickUpgrade3(MyButton btn)
    {
        GameDispatcher.Dispatch("WAR_CHANGE_BUILDING", game.modules.battle.BUILDING_TYPE.TOWER);
        BaseController<Game.MainViewController>.Instance.HideUpgradeMenu();
    }

    private void OnClickUpgrade4(MyButton btn)
    {
        GameDispatcher.Dispatch("WAR_CHANGE_BUILDING", game.modules.battle.BUILDING_TYPE.WEAPON_HOUSE);
        BaseController<Game.MainViewController>.Instance.HideUpgradeMenu();
    }

    /// <summary>
    /// Added to each button's GameObject. Awake reads the button's collider and background sprite,
    /// and the s_icon and l_num children.
    /// </summary>
    private class UIHudUpdateItem : MonoBehaviour
    {
        private BoxCollider collider;
        private UISprite bg;
        private UISprite icon;
        private UILabel l_text;

        void Awake()
        {
            this.collider = GetComponent<BoxCollider>();
            this.bg = GetComponent<UISprite>();
            this.icon = this.transform.FindChild("s_icon").GetComponent<UISprite>();
            this.l_text = this.transform.FindChild("l_num").GetComponent<UILabel>();
        }

        public void SetButtonState(MenuItemData data)
        {
            // With the collider off, clicks no longer reach the button while it shows its "_2"
            // sprites.
            this.collider.enabled = data.enable;
            if (data.enable)
            {
                // Assumes each sprite has "_1" and "_2" variants, "_1" for enabled and "_2" for
                // disabled. Applying the same state twice leaves the names unchanged.
                this.bg.spriteName = this.bg.spriteName.Replace("_2", "_1");
                this.icon.spriteName = this.icon.spriteName.Replace("_2", "_1");
            }
            else
            {
                this.bg.spriteName = this.bg.spriteName.Replace("_1", "_2");
                this.icon.spriteName = this.icon.spriteName.Replace("_1", "_2");
            }

            this.l_text.text = data.text;
            NGUITools.SetActive(this.l_text.gameObject, data.textVisible);
        }
    }
}
