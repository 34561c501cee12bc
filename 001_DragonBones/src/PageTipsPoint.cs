/*
 * Shows one dot per page on an NGUI grid and marks the current page. UpdataPage clamps its inputs
 * and grows the dot list, either from a pool or by instantiating pointPrefab. It then restyles
 * every dot, highlights the current one, returns surplus dots to the pool and asks the grid to
 * reposition. Dots move only between showingList and poolQueue, so hidden dots are reused rather
 * than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 页面提示长条圆点
/// </summary>
public class PageTipsPoint : UIGrid 
{
        
    /// <summary>
    /// Instantiated only when the pool is empty; its UISprite is looked up among the instance's
    /// children.
    /// </summary>
    public GameObject pointPrefab;

    //设为true时，只有一页时隐藏整个物体
    public bool autoHidden;

    /// <summary>
    /// Cached base sprite name, derived once from the first dot and reused for every later update.
    /// </summary>
    private string spriteName;

    List<UISprite> showingList = new List<UISprite>();

    Queue<UISprite> poolQueue = new Queue<UISprite>();

    /// <summary>
    /// ture为新版提示点，false为旧版提示点
    /// </summary>
    bool tippoint2 = true;

    /// <summary>
    /// 更新界面
    /// </summary>
    /// <param name="curr">current</param>
    /// <param name="all"></param>
    public void UpdataPage(int curr, int all)
    {
        // Clamps to 1 <= curr <= all; for example, curr 5 with all 3 becomes curr 3, and all 0
        // becomes 1.
        if (curr < 1)
        {
            curr = 1;
        }
        if (all < 1)
        {
            all = 1;
        }
        if (curr > all)
        {
            curr = all;
        }
        // With a single page and autoHidden set, every shown dot is deactivated and pooled, and
        // nothing else is updated.
        if (all == 1 && autoHidden)
        {
            for (int i = 0; i < showingList.Count; i++)
            {
                NGUITools.SetActive(showingList[i].gameObject, false);
                poolQueue.Enqueue(showingList[i]);
            }
            showingList.Clear();
            return;
        }

        int curShowCnt = showingList.Count;

        for (;all > showingList.Count;)
        {
            GetPoint();

            if (showingList.Count == curShowCnt)//当资源配置错误时退出死循环
            {
                "页码提示项为空或无UISprite！".LogWarning();
                return;
            }
        }

        // Drops the last two characters of the first dot's sprite name, so base_1 yields base;
        // this expects a two-character suffix such as _1 or _2.
        if (string.IsNullOrEmpty(spriteName))
        {
            spriteName = showingList[0].spriteName.Substring(0,
                                                             showingList[0].spriteName.Length - 2);
        }

        for (int i = 0; i < showingList.Count; i++)
        {
            if (!showingList[i].gameObject.activeSelf)
            {
                NGUITools.SetActive(showingList[i].gameObject, true);
            }

            // In the new style, a dot still carrying the _1 sprite is switched to _2, which clears
            // the previous highlight; the old style tints every dot cyan instead.
            if (tippoint2)
            {
                if (showingList[i].spriteName.EndsWith("_1"))
                {
                    showingList[i].spriteName = spriteName + "_2";
                }
            }
            else
            {
                showingList[i].color = Color.cyan;
            }

            // Zero-padded names such as 000PagePoint keep name order equal to list order.
            showingList[i].name = i.ToString("D3") + "PagePoint";
        }

        if (tippoint2)
        {
            // curr was clamped above, so curr - 1 is a valid index.
            showingList[curr - 1].spriteName = spriteName + "_1";
        }
        else
        {
            showingList[curr - 1].color = Color.white;
        }

        // Surplus dots are taken from the end of the list, deactivated and pooled.
        if (showingList.Count > all)
        {
            while (showingList.Count > all)
            {
                UISprite child = showingList[showingList.Count - 1];
                NGUITools.SetActive(child.gameObject, false);
                poolQueue.Enqueue(child);
                showingList.RemoveAt(showingList.Count - 1);
            }
        }

        // Flags the inherited grid to lay its children out again.
        repositionNow = true;
    }

    /// <summary>
    /// Reuses a pooled dot first, which UpdataPage reactivates later; otherwise instantiates
    /// pointPrefab under this transform. Returns null and leaves showingList unchanged when the
    /// pool is empty and there is no prefab, or when the instance has no UISprite. The caller
    /// detects this case by the unchanged list count.
    /// </summary>
    private UISprite GetPoint()
    {
        if (poolQueue.Count > 0)
        {
            UISprite sprite = poolQueue.Dequeue();
            showingList.Add(sprite);
            return sprite;
        }

        if (pointPrefab != null)
        {
            GameObject instGo = Instantiate(pointPrefab) as GameObject;
            UISprite sprite = instGo.GetComponentInChildren<UISprite>();

            Engine.GameTools.SetParent(transform, instGo);

            if (sprite != null)
            {
                showingList.Add(sprite);
            }
            return sprite;
        }

        return null;
    }

    /// <summary>
    /// Selects the styling mode used by the next UpdataPage call.
    /// </summary>
    public bool TipPoint2
    {
        get
        {
            return tippoint2;
        }
        set
        {
            tippoint2 = value;
        }
    }
}
