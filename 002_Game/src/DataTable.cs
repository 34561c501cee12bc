using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows dataProvider one page at a time: each entry gets a clone of itemTemplate, laid out in
/// columns left to right then rows downwards, whose IDataRenderer receives the entry as data.
/// </summary>
public class DataTable : MonoBehaviour
{
    public delegate void InitDelegate(IDataRenderer item, int index);

    public GameObject itemTemplate;
    public int columns = 1;
    /// <summary>
    /// Rows per page; 0 puts every entry on one page.
    /// </summary>
    public int rows = 0;
    public float cellWidth = 100f;
    public float cellHeight = 40f;

    /// <summary>
    /// Component added to a clone that has no IDataRenderer of its own.
    /// </summary>
    public Type tableItemRenderer;

    /// <summary>
    /// Called for each item after it receives its data, with the entry's index.
    /// </summary>
    public InitDelegate onInitItem;

    private object[] m_data = new object[0];
    private int m_page;
    private List<GameObject> m_items = new List<GameObject>();

    void Awake()
    {
        if (itemTemplate != null)
        {
            itemTemplate.SetActive(false);
        }
    }

    /// <summary>
    /// Setting it goes back to the first page.
    /// </summary>
    public object[] dataProvider
    {
        get { return m_data; }
        set
        {
            m_data = value ?? new object[0];
            m_page = 0;
            Refresh();
        }
    }

    private int pageSize
    {
        get { return rows > 0 ? rows * columns : Math.Max(m_data.Length, 1); }
    }

    private int pageCount
    {
        get { return Math.Max(1, (m_data.Length + pageSize - 1) / pageSize); }
    }

    public void NextPage()
    {
        if (m_page < pageCount - 1)
        {
            m_page++;
            Refresh();
        }
    }

    public void PreviousPage()
    {
        if (m_page > 0)
        {
            m_page--;
            Refresh();
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            Destroy(m_items[i]);
        }
        m_items.Clear();

        int first = m_page * pageSize;
        int count = Math.Min(pageSize, m_data.Length - first);
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemTemplate);
            go.SetActive(true);
            go.transform.localPosition = new Vector3(i % columns * cellWidth, -(i / columns) * cellHeight, 0f);
            m_items.Add(go);

            IDataRenderer renderer = go.GetComponent(typeof(IDataRenderer)) as IDataRenderer;
            if (renderer == null && tableItemRenderer != null)
            {
                renderer = go.AddComponent(tableItemRenderer) as IDataRenderer;
            }
            if (renderer != null)
            {
                renderer.data = m_data[first + i];
                if (onInitItem != null)
                {
                    onInitItem(renderer, first + i);
                }
            }
        }
    }
}
