/*
 * Shows a captured screen image across two mesh halves and plays an animator state that breaks it
 * apart, then hides itself. LockScreenTexture comes first: it sets the static isReady flag,
 * activates the object and gives both halves the texture. PlayBreakAnimation stores a callback and
 * starts "screenBreak" at once or after a frame delay counted in Update. OnPlayBreakEnd runs the
 * callback only while isReady is set.
 */
using System;
using UnityEngine;

/// <summary>
/// Breaking screen manager
/// </summary>
public class ScreenBreakMgr : SingletonMonoBehaviour<ScreenBreakMgr>
{
    /// <summary>
    /// left screen chunk
    /// </summary>
    public MeshRenderer leftScreen;

    /// <summary>
    /// right screen chunk
    /// </summary>
    public MeshRenderer rightScreen;

    private Animator mAnimator;

    public Action mAction;

    public static bool isReady = false;

    protected override void Awake()
    {
        base.Awake();
        mAnimator = GetComponent<Animator>();
        NGUITools.SetActiveSelf(this.gameObject, false);
    }

    /// <summary>
    /// Locked texture screen
    /// </summary>
    /// <param name="texture">Target texture</param>
    public void LockScreenTexture(Texture texture)
    {
        isReady = true;
        NGUITools.SetActiveSelf(this.gameObject, true);
        mAnimator.Play("default");
        leftScreen.material.mainTexture = texture;
        rightScreen.material.mainTexture = texture;
    }

    /// <summary>
    /// Play breaking animation
    /// </summary>
    /// <param name="moveEnd">move end's callback action</param>
    /// <param name="_lazyFrameCount">Delay frame count</param>
    public void PlayBreakAnimation(Action moveEnd,uint _lazyFrameCount = 0)
    {
        mAction = moveEnd;
        if (_lazyFrameCount == 0)
        {
            mAnimator.Play("screenBreak");
        }
        else
        {
            // Example: a delay of 3 makes Update count lazyTick to 1, 2, 3 and play the state on
            // the third frame; resetting lazyTick restarts any pending delay.
            lazyFrameCount = _lazyFrameCount;
            lazyTick = 0;
        }
    }

    private uint lazyFrameCount = 0;
    private uint lazyTick       = 0;
    public void Update()
    {
        if(lazyFrameCount >0)
        {
            lazyTick++;
            if(lazyTick >= lazyFrameCount)
            {
                lazyFrameCount = 0;
                mAnimator.Play("screenBreak");
            }
        }
    }

    public void OnPlayBreakEnd()
    {
        if (isReady)
        {
            if (mAction != null)
            {
                mAction.Invoke();
            }
            isReady = false;
            mAction = null;
        }
        // The object is hidden even when isReady was false, and then the stored callback is
        // neither run nor cleared.
        NGUITools.SetActiveSelf(this.gameObject, false);
    }
}
