/*
 * Wraps a GameObject as a node in a display tree and offsets the depths of its UIPanels by the
 * node's position among its siblings. The constructor records each panel's original depth in
 * panelDepths and applies the shift. When a container later changes ParentIndex, AjustDepth
 * recomputes every depth from those originals, so shifts never pile up. The x and y setters take
 * screen coordinates and convert them through the current UI camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisplayObject
{ 
	public string mName;

	protected GameObject gameObject = null;
	
	protected bool mVisiable;

	protected float mx;

	protected float my;
	
	protected DisplayObjectContainer mParent = null;
	
	protected int parentIndex = 0;
	
	protected Dictionary<UIPanel, int> panelDepths;

	/// <summary>
	/// Depth band per sibling slot: index 3 shifts panels by 60 plus the parent's index.
	/// </summary>
	private static readonly int DEPTH_COUNT = 20;

#region basic

	public DisplayObject( GameObject m_gameObject )
	{
		gameObject = m_gameObject;
		
		panelDepths = new Dictionary<UIPanel, int>();
		RefreshDepths();
	}

	/// <summary>
	/// Leaves gameObject and panelDepths unset; DisplayObjectContainer builds on this constructor.
	/// </summary>
	public DisplayObject()
	{
	}

    public void UpdateDepths()
    {
        Singleton<DelayUpdate>.Instance.CallLater(RefreshDepths);
    }

	protected void RefreshDepths(params object[] list)
	{
		UIPanel[] panels = gameObject.GetComponentsInChildren<UIPanel>(true);
		// With parentIndex 2 and a parent whose ParentIndex is 1, the shift is 2*20+1 = 41, so a
		// panel at depth 5 moves to 46.
		int parentDepth = (parentIndex * DEPTH_COUNT) + (this.mParent == null ? 0 : this.mParent.ParentIndex);
		if (panels != null)
		{
			UIPanel p;
			for (int i = 0; i < panels.Length; ++i)
			{
				p = panels[i];
				// Panels already recorded keep their depth. Only panels found since the last pass
				// get their original stored and the shift applied.
				if (! panelDepths.ContainsKey(p))
				{
					panelDepths[p] = p.depth;
					p.depth += parentDepth;
				}
			}
		}
	}
	
	public static DisplayObject Create(GameObject m_gameObject)
	{
		return new DisplayObject(m_gameObject);
	}

	public string name
	{
		get { return mName; }
		set { mName = value; if(gameObject!=null) gameObject.name = mName; }
	}
	
	public float x
	{
		get{ return mx; }
		// Stores the screen value and writes only the x of its world-space conversion into
		// localPosition. The getter returns the stored value, not a value read back from the
		// transform.
		set{ mx = value;
            Vector3 vecLocalPos = gameObject.transform.localPosition;
			vecLocalPos.x=UICamera.currentCamera.ScreenToWorldPoint(new Vector3(mx, 0, 0)).x;
			gameObject.transform.localPosition = vecLocalPos;
		}
	}
	
	public float y
	{
		get{ return my; }
		set{ my = value;
            Vector3 vecLocalPos = gameObject.transform.localPosition;
            vecLocalPos.y = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(0, my, 0)).y;
			gameObject.transform.localPosition = vecLocalPos;
		}
	}

	public DisplayObjectContainer parent
	{
		get { return mParent; }
		set { mParent = value; }
	}
	
	public virtual int ParentIndex
	{
		get{ return parentIndex; }
		set
		{
            // Depth work is skipped when the index is unchanged.
            if (parentIndex != value)
            {
                parentIndex = value;
                AjustDepth();
            }
		}
	}
	
	protected void AjustDepth()
	{
		// A parent is required; without one this logs an error and leaves depths as they are.
		if (mParent == null)
		{
			Extensions.LogError("parent is null");
			return;
		}
		int parentDepth = (parentIndex * DEPTH_COUNT) + (mParent == null ? 0 : mParent.ParentIndex);
		
		Dictionary<UIPanel, int>.Enumerator it = panelDepths.GetEnumerator();
		while (it.MoveNext())
		{
			// Each depth is built from the stored original. Moving from index 3 to index 1 gives
			// original + 20 + the parent's index, not a cumulative offset.
			it.Current.Key.depth = it.Current.Value + parentDepth;
		}
	}

	public void RemoveFromParent( bool dispose = false )
	{
		if ( mParent != null )
			mParent.RemoveChild( this, dispose );
	}

	public bool Visiable
	{
		get{ return mVisiable; }
		// The getter returns this flag, which can differ from the GameObject's state if that state
		// was changed elsewhere.
		set{ mVisiable = value; 
             if (gameObject != null)
             {
                NGUITools.SetActiveSelf(gameObject, mVisiable);
             }
        }
	}

	public virtual void Dispose()
	{
		panelDepths.Clear();
		
		if (gameObject != null)
		{
			Engine.GameTools.Destroy(gameObject);
			gameObject = null;
		}

		mParent = null;
		mName = null;
	}

	public int MinDepth
	{
		get
		{
			// -2 means "none found yet": a node with no recorded panels reports -2, and otherwise
			// this returns the smallest current depth.
			int value = -2;
			
			Dictionary<UIPanel, int>.Enumerator it = panelDepths.GetEnumerator();
			while (it.MoveNext())
			{
				if (it.Current.Key.depth < value || value == -2)
				{
					value = it.Current.Key.depth;
				}
			}
			return value;
		}
	}

#endregion
} 
