// Stand-in for the NGUI widget library: grid and table layout, centring, NGUIMath and NGUITools.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a line (0: one line).</summary>
public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool sorted;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    protected void Start()
    {
        Reposition();
    }

    protected void LateUpdate()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = NGUITools.GetChildList(transform, hideInactive, sorted);
        for (int i = 0; i < list.Count; ++i)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int pos = maxPerLine > 0 ? i % maxPerLine : i;
            float z = list[i].localPosition.z;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(pos * cellWidth, -line * cellHeight, z)
                : new Vector3(line * cellWidth, -pos * cellHeight, z);
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}

/// <summary>
/// Lays its children out left to right and top to bottom, columns to a row (0: one row); each column is
/// as wide and each row as tall as its largest child, plus padding on each side.
/// </summary>
public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public int columns;
    public Vector2 padding;
    public bool sorted;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    protected void Start()
    {
        Reposition();
    }

    protected void LateUpdate()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = NGUITools.GetChildList(transform, hideInactive, sorted);
        int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
        Bounds[] bounds = new Bounds[list.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; ++i)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
        }
        float x = 0f;
        float y = 0f;
        for (int i = 0; i < list.Count; ++i)
        {
            int col = i % cols;
            if (col == 0)
            {
                x = 0f;
                y += i > 0 ? rowHeight[i / cols - 1] + padding.y * 2f : 0f;
            }
            float z = list[i].localPosition.z;
            list[i].localPosition = new Vector3(x + padding.x - bounds[i].min.x, -y - padding.y - bounds[i].max.y, z);
            x += colWidth[col] + padding.x * 2f;
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}

/// <summary>Keeps one child at the centre by moving this object (the grid) under its parent.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject;

    /// <summary>Centres on the active child nearest the centre.</summary>
    void Start()
    {
        Transform best = null;
        float bestDist = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            float dist = (transform.localPosition + t.localPosition).sqrMagnitude;
            if (t.gameObject.activeSelf && dist < bestDist)
            {
                best = t;
                bestDist = dist;
            }
        }
        if (best != null)
        {
            CenterOn(best);
        }
    }

    public void CenterOn(Transform target)
    {
        Vector3 p = target.localPosition;
        transform.localPosition = new Vector3(-p.x, -p.y, transform.localPosition.z);
        centeredObject = target.gameObject;
    }
}

public static class NGUIMath
{
    /// <summary>Bounds of the enabled widgets on relativeTo and its active children, in its local space (by position and scale).</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo)
    {
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in relativeTo.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled)
            {
                continue;
            }
            Vector4 d = w.drawingDimensions;
            for (int k = 0; k < 2; ++k)
            {
                Vector3 p = new Vector3(k == 0 ? d.x : d.z, k == 0 ? d.y : d.w, 0f);
                for (Transform t = w.transform; t != relativeTo; t = t.parent)
                {
                    p = Vector3.Scale(p, t.localScale) + t.localPosition;
                }
                min = any ? new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z)) : p;
                max = any ? new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z)) : p;
                any = true;
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

public static class NGUITools
{
    /// <summary>
    /// Shows or hides go. Showing in compatibility mode also shows all children, recursively, when none
    /// of them is active.
    /// </summary>
    public static void SetActive(GameObject go, bool state, bool compatibilityMode = true)
    {
        if (go == null)
        {
            return;
        }
        if (state)
        {
            Activate(go.transform, compatibilityMode);
        }
        else
        {
            go.SetActive(false);
        }
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        t.gameObject.SetActive(true);
        if (!compatibilityMode)
        {
            return;
        }
        for (int i = 0; i < t.childCount; ++i)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        for (int i = 0; i < t.childCount; ++i)
        {
            Activate(t.GetChild(i), true);
        }
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    /// <summary>Destroys obj; a GameObject leaves its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        if (obj != null)
        {
            Object.Destroy(obj);
        }
    }

    /// <summary>The path of go from its root, e.g. "UIRoot/Panel/Button".</summary>
    public static string GetHierarchy(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }

    /// <summary>A copy of prefab under parent, at its origin with unit scale, on parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    /// <summary>The children of t, without inactive ones if asked, sorted by name if asked.</summary>
    public static List<Transform> GetChildList(Transform t, bool skipInactive, bool sortByName)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!skipInactive || child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        if (sortByName)
        {
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        return list;
    }
}
