/*
 * Runs the battle HUD: an upgrade menu, one number badge per building and floating texts. Badges
 * and texts are cloned from template objects and recycled through pools. Items in use sit under
 * the HUD child, and released ones are deactivated and parked under the cache object. The Get
 * methods hand pooled items out again, oldest first, before cloning new ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHud : MonoBehaviour
{
    private UIHudUpdateMenu menu;
    private GameObject UIHudNumberItem;
    private GameObject UIHudText;
    private Transform cache;
    private Transform hud;

    /// <summary>
    /// One number badge per building id. Showing the same id again reuses the badge already
    /// shown for it.
    /// </summary>
    private Dictionary<int, UIHudNumberItem> activeItems = new Dictionary<int, UIHudNumberItem>();
    /// <summary>
    /// Badges returned by DisposeAllNumber, waiting to be reused by GetBuildingNumber.
    /// </summary>
    private List<UIHudNumberItem> cacheItems = new List<UIHudNumberItem>();

    /// <summary>
    /// Texts whose tween is still playing. cacheHudItems holds released ones.
    /// </summary>
    private List<UIHudText> activeHudItems = new List<UIHudText>();
    private List<UIHudText> cacheHudItems = new List<UIHudText>();

    private void Awake()
    {
        PropsProxy pps = GetComponent<PropsProxy>();
        this.menu = pps.GetGameObject("UIHudUpdateMenu").AddComponent<UIHudUpdateMenu>();
        this.UIHudNumberItem = pps.GetGameObject("UIHudNumberItem");
        this.UIHudText = pps.GetGameObject("UIHudText");
        this.cache = pps.GetGameObject("cache").transform;
        this.hud = this.transform.FindChild("HUD");
    }

    #region 升级菜单
    public void ShowHudUpgradeMenu(Vector3 worldPosition, UIHudUpdateMenu.MenuItemData[] datas)
    {
        this.menu.transform.position = worldPosition;
        NGUITools.SetActive(this.menu.gameObject, true);
        this.menu.ShowMenu(datas);
    }

    public void HideUpdateMenu()
    {
        NGUITools.SetActive(this.menu.gameObject, false);
    }

    #endregion

    #region 显示士兵数量

    public void ShowBuildingNumber(Vector3 worldPosition, int buildingId, int number, int max)
    {
        UIHudNumberItem item;
        // A repeat call for an id that is shown or hidden reuses its badge, and only moves,
        // reactivates and refreshes it.
        if (!this.activeItems.TryGetValue(buildingId, out item))
            item = GetBuildingNumber();
        item.name = "UIHudNumberItem_" + buildingId;
        item.transform.position = worldPosition;
        NGUITools.SetActive(item.gameObject, true);
        this.activeItems[buildingId] = item;
        item.ShowNumber(number, max);
    }

    public void HideBuildingNumber(int buildingId)
    {
        // Hiding keeps the badge in activeItems, so UpdateBuildingNumber or ShowBuildingNumber can
        // bring it back. An id never shown throws KeyNotFoundException.
        UIHudNumberItem item = this.activeItems[buildingId];
        NGUITools.SetActive(item.gameObject, false);
    }

    public void UpdateBuildingNumber(int buildingId, int number, int max)
    {
        // Ids that were never shown are ignored.
        if (this.activeItems.ContainsKey(buildingId))
        {
            UIHudNumberItem item = this.activeItems[buildingId];
            NGUITools.SetActive(item.gameObject, true);
            item.ShowNumber(number, max);
        }
    }

    public void DisposeAllNumber()
    {
        // Moves every badge, visible or hidden, to the cache parent and the pool, then empties the
        // map.
        var iter = this.activeItems.GetEnumerator();
        while (iter.MoveNext())
        {
            UIHudNumberItem item = iter.Current.Value;
            item.transform.parent = this.cache.transform;
            NGUITools.SetActive(item.gameObject, false);
            this.cacheItems.Add(item);
        }
        this.activeItems.Clear();
    }

    private UIHudNumberItem GetBuildingNumber()
    {
        UIHudNumberItem item;
        if (this.cacheItems.Count > 0)
        {
            item = this.cacheItems[0];
            this.cacheItems.RemoveAt(0);
        }
        else
        {
            // Only a new clone gets the component added. A pooled item keeps the one it got when
            // it was created.
            GameObject go = Object.Instantiate(this.UIHudNumberItem) as GameObject;
            item = go.AddComponent<UIHudNumberItem>();
        }
        // Both paths reparent under the HUD with unit scale, which takes pooled items out from
        // under the cache object.
        item.transform.parent = this.hud;
        item.transform.localScale = Vector3.one;
        return item;
    }
    #endregion

    #region hud text
    public void ShowHudText(Vector3 worldPosition, string str)
    {
        UIHudText item = GetHudText();
        item.name = "UIHudText";
        item.transform.position = worldPosition;
        NGUITools.SetActive(item.gameObject, true);
        this.activeHudItems.Add(item);
        item.ShowText(str);
    }

    public void DisposeAllHudText()
    {
        for (int i = 0; i < activeHudItems.Count; i++)
        {
            UIHudText item = activeHudItems[i];
            item.transform.parent = this.cache.transform;
            NGUITools.SetActive(item.gameObject, false);
            this.cacheHudItems.Add(item);
        }
        this.activeHudItems.Clear();
    }

    private UIHudText GetHudText()
    {
        UIHudText hudItem;
        if (cacheHudItems.Count > 0)
        {
            hudItem = cacheHudItems[0];
            cacheHudItems.RemoveAt(0);
        }
        else
        {
            GameObject go = Object.Instantiate(this.UIHudText) as GameObject;
            hudItem = go.AddComponent<UIHudText>();
            // The callback is registered only when the text is created. Pooled texts keep it, so
            // every text returns itself to the pool when its tween finishes.
            hudItem.SetTweenEndCallback(()=> {
                ReleasHudText(hudItem);
            });
        }
        hudItem.transform.parent = this.hud;
        hudItem.transform.localScale = Vector3.one;
        return hudItem;
    }

    private void ReleasHudText(UIHudText hudText)
    {
        // Runs when the tween finishes: hides the text, drops it from the active list, parks it
        // under the cache and adds it to the pool.
        NGUITools.SetActive(hudText.gameObject, false);
        activeHudItems.Remove(hudText);
        hudText.transform.parent = this.cache.transform;
        cacheHudItems.Add(hudText);
    }
    #endregion
}
