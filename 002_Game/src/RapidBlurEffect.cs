/*
 * Counts how many blur layers are open and maps that count to the depth of the UIPanel found under
 * UIMain/BlurPanel, hiding BgParent when the count falls to zero. The singleton and the panel are
 * found by scene path on first use and cached. CreatBlurPanel and CloseBlurPanel change the
 * counter by one each and must be called in pairs.
 */
using Engine;
using System.Collections.Generic;
using UnityEngine;

public class RapidBlurEffect : MonoBehaviour
{
    private static RapidBlurEffect instance;
    public static RapidBlurEffect Instance
    {
        get
        {
            if (instance == null)
            {
                // Searched by path only while the cached instance is null, so the object must
                // exist in the scene by the first call.
                instance = GameObject.Find("UIMain/BlurPanel").GetComponentInChildren<RapidBlurEffect>();
            }
            return instance;
        }
    }
    private UIPanel blurPanel;
    private UIPanel BlurPanel
    {
        get
        {
            if (blurPanel == null)
            {
                blurPanel = GameObject.Find("UIMain/BlurPanel").GetComponentInChildren<UIPanel>();
            }
            return blurPanel;
        }
    }

    public GameObject BgParent;

    public Dictionary<int, GameObject> BgDic = new Dictionary<int, GameObject>();

    public void CreatBlurPanel()
    {

        // Raising the counter before SetBlurPanelDepth moves the panel up a level, e.g. from 8 to
        // 15 for a second layer.
        curBlurPanelIndex++;

        SetBlurPanelDepth(curBlurPanelIndex);
        BgParent.SetActive(true);
        Logger.Log("CreatBlurPanel,curBlurPanelIndex:" + curBlurPanelIndex);
    }


    public void CloseBlurPanel()
    {
        curBlurPanelIndex--;
        SetBlurPanelDepth(curBlurPanelIndex);
        Logger.Log("CloseBlurPanel,curBlurPanelIndex:" + curBlurPanelIndex);
    }

    int BgIndex = 1;
    public void SetBg(int index)
    {
    }

    private void HideGameObj()
    {
    }

    private void RevertHideObj()
    {
    }

    private int curBlurPanelIndex = 0;

    /// <summary>
    /// 测试用方法！
    /// </summary>
    /// <returns></returns>
    public int GetBlurPanelIndex()
    {
        return curBlurPanelIndex;
    }

    /// <summary>
    /// Counts map to depths 1→8, 2→15, 3→65; a negative count is handled as 0 and hides BgParent,
    /// and a count above 3 leaves the depth unchanged.
    /// </summary>
    private void SetBlurPanelDepth(int paneldepth)
    {
        if (paneldepth < 0) paneldepth = 0;
        if (paneldepth == 0)
        {
            BgParent.SetActive(false);
        }
        else if (paneldepth == 1)
        {
            BlurPanel.depth = 8;
        }
        else if (paneldepth == 2)
        {
            BlurPanel.depth = 15;
        }
        else if (paneldepth == 3)
        {
            BlurPanel.depth = 65;
        }


    }


}
