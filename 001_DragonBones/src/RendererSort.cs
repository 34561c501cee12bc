/*
 * Sets the attached renderer's sorting order once at Start, to a base order of 12 unless changed,
 * plus relativeOrder.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class RendererSort : MonoBehaviour
{
    public int relativeOrder;

    protected Renderer renderer;

    private int sortingOrder = 12;

    public int SortingOrder
    {
        get
        {
            return sortingOrder;
        }

        set
        {
            sortingOrder = value;
        }
    }

    private void Start()
    {
        renderer = this.gameObject.GetComponent<Renderer>();
        // Base 12 with relativeOrder 3 gives 15; setting SortingOrder after Start changes nothing.
        renderer.sortingOrder = sortingOrder + relativeOrder;
    }
}
