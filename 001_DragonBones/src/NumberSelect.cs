/*
 * Shows a scrolling column of number labels centered by NGUI's UICenterOnChild. CreateAllNum
 * clones the first child label into labels 2 to num. Update rewrites every label each frame,
 * giving the centered one a different NGUI color tag. Index reads or scrolls to the 1-based
 * selection. Each label's number comes from its list position, not from its original text.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberSelect : MonoBehaviour
{
    public int maxNum = 80;
    private int index = 1;

    private UILabel prefab;
    private List<UILabel> uiLabelList;
    private UICenterOnChild centerChild;

    void Awake()
    {
        // Collects the existing child labels, and maxNum becomes their count, replacing the
        // Inspector value.
        uiLabelList = new List<UILabel>(gameObject.transform.GetComponentsInChildren<UILabel>());
        maxNum=uiLabelList.Count;
        centerChild = GetComponent<UICenterOnChild>();
    }

    public void CreateAllNum(int num)
    {
        // The first child label serves as the prefab and stays first in the new list, so it stands
        // for number 1.
        prefab = gameObject.transform.GetComponentInChildren<UILabel>();
        List<UILabel> oldLabels = uiLabelList;
        uiLabelList = new List<UILabel>();
        uiLabelList.Add(prefab);
        centerChild = GetComponent<UICenterOnChild>();
        maxNum = num;

        if (prefab == null)
        {
            return;
        }

        // Every earlier label other than the prefab is removed before the new clones are made.
        for (int i = 0; oldLabels != null && i < oldLabels.Count; ++i)
        {
            if (oldLabels[i] != null && oldLabels[i] != prefab)
            {
                Destroy(oldLabels[i].gameObject);
            }
        }

        // Clones start at 2 because the prefab stands for 1; num 5 gives labels 2 to 5, five in
        // total. Each clone keeps the prefab's local scale after reparenting.
        for (int i = 2; i <= maxNum; i++)
        {
            UILabel obj = Instantiate(prefab);
            obj.text = i + "";
            obj.gameObject.name = "l_num" + i;
            obj.gameObject.transform.parent = prefab.gameObject.transform.parent;
            obj.gameObject.transform.localScale = prefab.gameObject.transform.localScale;
            uiLabelList.Add(obj);
        }
    }

    void Update()
    {
        GameObject go = centerChild.centeredObject;

        if (go != null)
        {
            for (int i = 0; i < uiLabelList.Count; i++)
            {
                // index is set to position + 1, and every label's text is rebuilt from its
                // position, whatever text it had before.
                if (uiLabelList[i].gameObject == go)
                {
                    index = i + 1;
                    uiLabelList[i].text = "[00ff00]" + (i + 1) + "[-]";
                }
                else
                {
                    uiLabelList[i].text = "[582c29]" + (i + 1) + "[-]";
                }
            }
        }
    }

    public int Index
    {
        get { return index; }
        set
        {
            // Values of 0, below 0 or above the count log an error and leave index unchanged. With
            // 5 labels, a value of 5 centers uiLabelList[4].
            if (value > uiLabelList.Count || value <= 0)
            {
                Extensions.LogError("位置越界了");
                return;
            }
            UILabel label = uiLabelList[value - 1];

            if (label != null)
            {
                index = value;
                centerChild.CenterOn(label.gameObject.transform);
            }
        }
    }
}
