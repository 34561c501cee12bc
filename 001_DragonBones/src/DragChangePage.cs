/*
 * Turns a completed drag gesture into a page change on a DataTable. OnPress(true) clears the
 * accumulated delta and OnDrag adds up the movement. OnPress(false) then requires the drag to be
 * longer than dragDistance and to stay within dragError across the paging axis. If no table is
 * assigned, Start looks for one on this object or the nearest ancestor.
 */
using UnityEngine;

public class DragChangePage : MonoBehaviour
{
    public DataTable targetDataTable;

    public int dragDistance = 25;

    public int dragError = 40;

    public DragChangePage.Dir dir;

    public bool reverse;

    private Vector2 m_delta;

    private float vx;

    private float vy;

    // Methods
    private void Start()
    {
        if (targetDataTable == null)
        {
            targetDataTable = base.GetComponent<DataTable>();
            if (targetDataTable == null)
            {
                for (Transform t = base.transform.parent; t != null; t = t.parent)
                {
                    targetDataTable = t.GetComponent<DataTable>();
                    if (targetDataTable != null)
                    {
                        break;
                    }
                }
            }
        }

    }

    private void OnDrag(Vector2 delta)
    {
        m_delta += delta;

    }

    private void OnPress(bool pressed)
    {
        if (pressed)
        {
            m_delta = Vector2.zero;
        }
        else if (m_delta.magnitude > dragDistance)
        {
            // vy is the movement along the paging axis and vx the movement across it; horizontal
            // mode swaps them.
            if (this.dir == DragChangePage.Dir.vertical)
            {
                vx = m_delta.x;
                vy = m_delta.y;
            }
            else
            {
                vx = m_delta.y;
                vy = m_delta.x;
            }

            // Example in vertical mode with total delta (10,-60): the length is about 60.8, which
            // is over 25; |10| is under 40; vy is negative. So NextPage runs, or PreviousPage when
            // reverse is set.
            if (Mathf.Abs(vx) < dragError)
            {
                if (vy < 0f)
                {
                    if (targetDataTable != null)
                    {
                        if (reverse)
                            targetDataTable.PreviousPage();
                        else
                            targetDataTable.NextPage();
                    }
                }
                else
                {                   
                    if (targetDataTable != null)
                    {
                        if (reverse)
                            targetDataTable.NextPage();
                        else
                            targetDataTable.PreviousPage();
                    }                
                }
            }
        }

    }

    // Nested Types
    public enum Dir
    {
        vertical,
        horizontal
    }
}
