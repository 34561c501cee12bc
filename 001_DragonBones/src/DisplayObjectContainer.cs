/*
 * Holds an ordered list of DisplayObject children and keeps each child's ParentIndex equal to its
 * list position. Adding, removing, reordering and swapping all end in UpdateDisplayList, which
 * rewrites those indices. For plain children whose index changed, this re-runs AjustDepth, so
 * later children get higher depth bands. Disposing a container disposes every child before the
 * container itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DisplayObjectContainer : DisplayObject
{ 
	private List<DisplayObject> mChildren;

    public int colliderZ;

#region basic

	public DisplayObjectContainer() : base()
	{
		mChildren = new List<DisplayObject>();
	}

	public override int ParentIndex
	{
		get{ return parentIndex; }
		set
		{
            parentIndex = value; //不用调整深度
		}
	}

	public override void Dispose()
	{
		// Children are disposed from last to first and are not removed from the list here.
		for(int i = mChildren.Count-1; i >= 0; i--)
		{
			mChildren[i].Dispose();
		}
		base.Dispose();
	}
	
	public DisplayObject AddChild(DisplayObject child)
	{
		AddChildAt(child, numChildren);
		return child;
	}
	
	public DisplayObject AddChildAt(DisplayObject child, int index)
	{
		int numChildren = mChildren.Count;
		// An index equal to the count appends; any index outside 0..count throws.
		if (index >= 0 && index <= numChildren)
		{
			// Detaches the child from its current parent first, without disposing it, so it is not
			// left in two containers.
			child.RemoveFromParent(false);
			if (index == numChildren)
			{
				mChildren.Add(child);
			}
			else
			{
				mChildren.Insert(index, child);
			}
			child.parent = this;
			UpdateDisplayList();
			return child;
		}
		else
		{
			throw new IndexOutOfRangeException("Invalid child index");
		}
	}

	public DisplayObject RemoveChild(DisplayObject child, bool dispose = false)
	{
		int childIndex = GetChildIndex(child);
		if (childIndex != -1)
		{
			RemoveChildAt(childIndex, dispose);
		}
		return child;
	}

	public DisplayObject RemoveChildAt(int index, bool dispose = false)
	{
		if (index >= 0 && index < numChildren)
		{
			DisplayObject child = mChildren[index];
			// The parent reference is cleared before the list removal. The child is disposed only
			// when dispose is true.
			child.parent = null;
			
			index = mChildren.IndexOf(child);
			if (index >= 0)
			{
				mChildren.RemoveAt(index);
			}
			if (dispose)
			{
				child.Dispose();
			}
			UpdateDisplayList();
			return child;
		}
		else
		{
			throw new IndexOutOfRangeException("Invalid child index");
		}
	}

	public void RemoveChildren(int beginIndex = 0, int endIndex = -1, bool dispose = false)
	{
		// A negative or too-large endIndex means "through the last child".
		if (endIndex < 0 || endIndex >= numChildren)
		{
			endIndex = numChildren - 1;
		}
		for (int i = beginIndex; i <= endIndex; ++i)
		{
			// Always removes at beginIndex, because each removal shifts the rest down. With 5
			// children, beginIndex 1 and endIndex -1, endIndex becomes 4, index 1 is removed four
			// times, and only child 0 remains.
			RemoveChildAt(beginIndex, dispose);
		}
	}

	public DisplayObject GetChildAt(int index)
	{
		if (index >= 0 && index < numChildren)
		{
			return mChildren[index];
		}
		else
		{
			throw new IndexOutOfRangeException("Invalid child index");
		}
	}
	
	public DisplayObject GetChildByName(string name)
	{
		int numChildren = mChildren.Count;
		for (int i = 0; i < numChildren; ++i)
		{
			if (mChildren[i].name == name)
			{
				return mChildren[i];
			}
		}
		return null;
	}
	
	public int GetChildIndex(DisplayObject child)
	{
		return mChildren.IndexOf(child);
	}

	public void SetChildIndex(DisplayObject child, int index)
	{
		int oldIndex = GetChildIndex(child);
		if (oldIndex == -1)
		{
			throw new ArgumentException("Not a child of this container");
		}
		mChildren.RemoveAt(oldIndex);
		// The index applies after the child is taken out, so it counts positions among the
		// remaining children.
		mChildren.Insert(index, child);
		UpdateDisplayList();
	}

	public void SwapChildren(DisplayObject child1, DisplayObject child2)
	{
		int index1 = GetChildIndex(child1);
		int index2 = GetChildIndex(child2);
		if (index1 == -1 || index2 == -1)
		{
			throw new ArgumentException("Not a child of this container");
		}
		SwapChildrenAt(index1, index2);
	}

	public void SwapChildrenAt(int index1, int index2)
	{
		DisplayObject child1 = GetChildAt(index1);
		DisplayObject child2 = GetChildAt(index2);
		
		mChildren[index1] = child2;
		mChildren[index2] = child1;
		UpdateDisplayList();
	}

	public bool Contains(DisplayObject child)
	{
		// Walks up the parent chain, so this is true for any descendant and for the container
		// itself.
		while (child != null)
		{
			if (child == this)
			{
				return true;
			}
			child = child.parent;
		}
		return false;
	}

	public int numChildren
	{
		get{ return mChildren.Count; }
	}

	protected virtual void UpdateDisplayList()
	{
		int count = mChildren.Count;
		for (int i = 0; i < count; ++i)
		{
			// For plain children a changed index re-runs AjustDepth; containers only store the
			// value.
			mChildren[i].ParentIndex = i;
		}

	}

    public int GetMaxPanelDepth()
    {
        // Returns the largest MinDepth among the children. It is -2 when there are no children,
        // and a child with no panels counts as -2.
        int value = -2;
        if (mChildren.Count > 0)
        {
            value = mChildren[0].MinDepth;
            for (int i = 1; i < mChildren.Count; ++i)
            {
                int min = mChildren[i].MinDepth;
                if (min > value)
                    value = min;
            }
        }
        return value;
    }
#endregion
} 
