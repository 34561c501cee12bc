/*
 * Static front end for the game's shared overlay widgets: alert and text-input popups, the loading
 * screen, a waiting spinner, a no-network notice, a screen flash, a word banner and a full-screen
 * colour fade. Most widgets are loaded from Resources by prefab name on first use, kept in a
 * static field and reused, so only one of each exists at a time. Many show calls first call the
 * registered EffectAndMovieDelegate list with false, and the matching close calls call it with
 * true, so other code can pause or hide effects while an overlay is up. Loading-screen calls go
 * through SingletonMonoBehaviour<UIMainLoading>.Instance. Several loading helpers use that
 * instance without a null check, so they expect the loading screen to exist already.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefaultUI
{
	/// <summary>
	/// A dark gray rather than pure black: each channel is 25/255 ≈ 0.098.
	/// </summary>
	public static Color screenBlack = new Color(25/255f, 25/255f, 25/255f);

	/// <summary>
	/// Receives false when an overlay opens and true when one closes; see ShowEffectAndMovie.
	/// </summary>
	public delegate void EffectAndMovieDelegate(bool show);

	private static GameObject loadingGameObject;

	private static GameObject alertGameObject;

	private static GameObject inputGameObject;

	private static GameObject waitingCircleGameobject;

	private static GameObject notNetGameobject;

	private static MessageBox messagebox;
	
	private static MessageInputBox messageInput;
	
	private static GameObject screenColorModulateGameObject;

	private static GameObject screenFlashGameObject;

	private static GameObject screenWordGameObject;

	private static GameObject startFightAniGameObject;
	
	private static Animator startFightAnimator;
	
	private static TweenColor tc;

	/// <summary>
	/// Nesting count for the waiting circle. ShowWaitingCircle adds one, and CloseWaitingCircle
	/// hides the circle only when the count falls below one.
	/// </summary>
	private static int showCircleCount = 0;

	/// <summary>
	/// Timer ids that are cleared and then emptied once the waiting circle's count reaches zero.
	/// </summary>
	private static List<int> timeOutId = new List<int>();

	private static List<EffectAndMovieDelegate> effectAndMovieDelegates = new List<EffectAndMovieDelegate>();

	/// <summary>
	/// The alert prefab is instantiated once. Later calls reuse the same MessageBox, so a second
	/// alert replaces the content of the first instead of stacking.
	/// </summary>
	public static MessageBox ShowAlert(string content, MyButton.ButtonType button, MyButton.ButtonHandler callback, string okText = "", string cancelText = "", string title = "", string titleSpite = "",bool containButton = true, bool showCloseBtn=false)
	{
        ShowEffectAndMovie(false);
		if (alertGameObject == null)
		{
			Object src = Resources.Load("MessageBox");
			alertGameObject = Object.Instantiate(src) as GameObject;
			messagebox = alertGameObject.AddComponent<MessageBox>();
		}
        messagebox.Show(content, button, callback, okText, cancelText, title, titleSpite, containButton, showCloseBtn);
        return messagebox;
	}

	public static void CloseAlert()
	{
        // Effects are restored even if no alert was ever shown, because the notification runs
        // before the null check.
        ShowEffectAndMovie(true);
		if (alertGameObject != null)
		{
            Singleton<PopUpManager>.Instance.CloseWindow(alertGameObject, false);
		}
	}

	/// <summary>
	/// Unlike the alert, showing or closing this input box does not notify the effect delegates.
	/// </summary>
	public static void ShowMessageInput(string title, System.Action<string> callback, MyButton.ButtonHandler btncallback = null, int characterLimit = 10, string defaultValue = "")
	{
		if (inputGameObject == null)
		{
			Object src = Resources.Load("MessageInputBox");
			inputGameObject = Object.Instantiate(src) as GameObject;
			messageInput = inputGameObject.AddComponent<MessageInputBox>();
		}
		messageInput.Show(title, callback, btncallback, characterLimit, defaultValue);
	}

	public static void ShowLoading(string mainTitle, string subTitle, float loadingPercent, bool showProgress = true, bool showCompany = false)
	{
        ShowEffectAndMovie(false);
		if (loadingGameObject == null)
		{
			Object src = Resources.Load("UILoading");
			loadingGameObject = Object.Instantiate(src) as GameObject;
			loadingGameObject.AddComponent<UIMainLoading>();
		}

		// Only the upper bound is clamped: 1.3 becomes 1, while a negative value passes through
		// unchanged.
		loadingPercent = Mathf.Min(1f, loadingPercent);
		SingletonMonoBehaviour<UIMainLoading>.Instance.ShowLoading(showProgress, showCompany);

		// A null or empty subtitle keeps the previous subtitle on screen. ShowLoadingSubTitle sets
		// it without this check.
		if (!string.IsNullOrEmpty(subTitle))
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.SubTitle = subTitle;
		}
		SingletonMonoBehaviour<UIMainLoading>.Instance.SetLoadingTitle(mainTitle, loadingPercent);
	}
	
	
	public static void SetLoadingBg(Texture tx)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.SetLoadingBg(tx);
	}   

	public static void StartLoadingBgFadeOut(float duration,EventDelegate.Callback callback)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.StartBgFadeOut(duration, callback);
	}
	
	public static void StartLoadingBgFadeIn(float duration,EventDelegate.Callback callback)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.StartBgFadeIn(duration, callback);
	}

	public static void StartTipBgFadeOut(float duration,EventDelegate.Callback callback)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.StartTipsFadeOut(duration,callback);
	}
	
	public static void StartTipBgFadeIn(float duration,EventDelegate.Callback callback)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.StartTipsFadeIn(duration,callback);
	}
	
	public static void ShowLoadingBg(bool show)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.ShowLoadingBg(show);
	}
	
	public static void ShowTipBg(bool show)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.ShowTipBg(show);
	}

	public static void ShowLoadingSubTitle(string subTitle)
	{
		SingletonMonoBehaviour<UIMainLoading>.Instance.SubTitle = subTitle;
	}

	public static void ShowWaitingCircle(bool withOutCircle = false)
	{
        ShowEffectAndMovie(false);
		// The count is raised on every call so nested callers balance. After two shows, one close
		// leaves the circle visible and the second close hides it.
		showCircleCount++;
		if (waitingCircleGameobject == null)
		{
			Object src = Resources.Load("WaitingCircle");
			waitingCircleGameobject = Object.Instantiate(src) as GameObject;
			// Kept across scene loads, so the same instance survives level changes.
			Object.DontDestroyOnLoad(waitingCircleGameobject);
		}
		
		NGUITools.SetActive(waitingCircleGameobject, true);
		
		// With withOutCircle the object is still activated, but the first UISprite found in it is
		// disabled, so only the rest of the prefab shows.
		waitingCircleGameobject.GetComponentInChildren<UISprite>().enabled = !withOutCircle;
	}
	
	public static void CloseWaitingCircle()
	{
        ShowEffectAndMovie(true);
		showCircleCount--;
		// An unmatched close drives the count to -1, and it is reset to 0 here. A stray close
		// therefore cannot cancel out a later show.
		if( showCircleCount < 1 )
		{
			showCircleCount = 0;
			for (int i = 0; i < timeOutId.Count; i++)
			{
				Engine.TimerManager.get(0).clearTimer(timeOutId[i]);
			}
			timeOutId.Clear();
			NGUITools.SetActive(waitingCircleGameobject, false);
		}
	}
	
	public static void ForceCloseWaitingCircle()
	{
        ShowEffectAndMovie(true);
        // Zeroes the count and hides the circle whatever the nesting. The ids in timeOutId are
        // left untouched.
        showCircleCount = 0;
        NGUITools.SetActive(waitingCircleGameobject, false);
	}
	
	public static void ShowNotNet()
	{
        ShowEffectAndMovie(false);
		if (notNetGameobject == null)
		{
			Object src = Resources.Load("NotNetTips");
			notNetGameobject = Object.Instantiate(src) as GameObject;
			Object.DontDestroyOnLoad(notNetGameobject);
		}
		
		NGUITools.SetActive(notNetGameobject, true);
	}

	public static void CloseNotNet()
	{
        ShowEffectAndMovie(true);
		if (notNetGameobject != null)
		{
			NGUITools.SetActiveSelf(notNetGameobject, false);
		}
	}

	public static void SetLoadingPercent(float percent)
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.LoadingPercent = percent;
		}
	}
	
	public static void ShowLoadingProgress()
	{
        ShowEffectAndMovie(false);
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.ShowLoadingProgress();
		}
	}
	
	public static void HideLoadingProgress()
	{
        ShowEffectAndMovie(true);
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.HideLoadingProgress();
		}
	}
	
	public static void CloseLoading()
	{
        ShowEffectAndMovie(true);
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.CloseLoading();
		}
	}
	
	public static void CloseMessageInput()
	{
		if (inputGameObject != null)
		{
            Singleton<PopUpManager>.Instance.CloseWindow(inputGameObject, false);
		}
	}

	public static bool LoadingIsVisiable()
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			// Reports the loading object's own active flag, not whether its parents are active.
			return SingletonMonoBehaviour<UIMainLoading>.Instance.gameObject.activeSelf;
		}
		return false;
	}
	
	public static void SetLoadingBottomTips(string tips)
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.SetBottomTips(tips);
		}
	}
	
	public static void ShowLoadingBottomTips(bool show)
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.ShowBottomTips(show);
		}
	}
	
	public static void SetLoadingVersionTips(string tips)
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.SetVersionTips(tips);
		}
	}
	
	public static void ShowLoadingVersionTips(bool show)
	{
		if (SingletonMonoBehaviour<UIMainLoading>.Instance != null)
		{
			SingletonMonoBehaviour<UIMainLoading>.Instance.ShowVersionTips(show);
		}
	}

	public static void ShowScreenFlash(Color color)
	{
		if (screenFlashGameObject == null)
		{
			Object src = Resources.Load("ScreenFlash");
			screenFlashGameObject = Object.Instantiate(src) as GameObject;
			Object.DontDestroyOnLoad(screenFlashGameObject);
		}
		
		NGUITools.SetActive(screenFlashGameObject, true);
		
		Debug.Log (color);

		screenFlashGameObject.GetComponentInChildren<UISprite>().color = color;

		// Each call schedules its own hide with delay 1000. With overlapping calls, the earliest
		// pending timer hides the reused object.
		Engine.TimerManager.get(0).setTimeout((uint x) =>
		{
			NGUITools.SetActive(screenFlashGameObject,false);
		}, 1000);
	}

	public static void ShowScreenWord(string word)
	{
		if (screenWordGameObject == null)
		{
			Object src = Resources.Load("ScreenWord");
			screenWordGameObject = Object.Instantiate(src) as GameObject;
			Object.DontDestroyOnLoad(screenWordGameObject);
		}
		
		NGUITools.SetActive(screenWordGameObject, true);
		
		screenWordGameObject.GetComponentInChildren<UILabel>().text = word;

		// Same pattern as the flash, with delay 3000 before the banner is hidden.
		Engine.TimerManager.get(0).setTimeout((uint x) =>
		                                      {
			NGUITools.SetActive(screenWordGameObject,false);
		}, 3000);
	}

	public static void SetScreenColor(Color color)
	{
        // Uses duration 0 with equal start and end colours, so the overlay takes color at once
        // through the same tween path.
        FadeOutScreenColor(0, color,color);
	}

    public static void FadeOutScreenColor(float fTime, Color colorBegin, Color colorEnd , System.Action finishCallback = null)
	{
		if (screenColorModulateGameObject == null)
		{
			Object src = Resources.Load("ScreenColorModulate");
            screenColorModulateGameObject = Object.Instantiate(src) as GameObject;
			Object.DontDestroyOnLoad(screenColorModulateGameObject);

            UISprite m_sprite = screenColorModulateGameObject.GetComponentInChildren<UISprite>();
            // The tween and its finish handler are attached only when the overlay is first
            // created. Later calls just reconfigure this same TweenColor.
            tc = m_sprite.gameObject.AddComponent<TweenColor>();
            // False makes the fade follow Time.timeScale, so with timeScale 0 the fade does not
            // advance.
            tc.ignoreTimeScale = false;
            tc.SetOnFinished(OnFinish);
		}

        NGUITools.SetActive(screenColorModulateGameObject, true);

        tc.from = colorBegin;
        tc.to = colorEnd;
        tc.duration = fTime;
        // Overwrites any pending callback. If a new fade starts before the last one finishes, only
        // the newest callback runs.
        _callback = finishCallback;
        // Resetting first lets a repeat call restart from colorBegin even when the previous tween
        // has completed.
        tc.ResetToBeginning();
        tc.PlayForward();
	}
    public static void HideFadeOutScreenColor()
    {
        if (screenColorModulateGameObject != null)
        {
            NGUITools.SetActive(screenColorModulateGameObject, false);
        }
    }

    /// <summary>
    /// The overlay stays active after the tween finishes, so this returns true until
    /// HideFadeOutScreenColor runs.
    /// </summary>
    public static bool IsScreenFadeOut()
    {
        if (screenColorModulateGameObject!=null)
        {
            return screenColorModulateGameObject.activeSelf;
        }
        return false;
    }

    private static System.Action _callback;

    /// <summary>
    /// Registered once as the tween's finish handler. It forwards to whichever callback the latest
    /// FadeOutScreenColor call stored.
    /// </summary>
    private static void OnFinish()
    {
        if (_callback != null)
	    {
            _callback();
	    }
	}

    public static bool IsShowingStartFight()
    {
        if (startFightAniGameObject != null)
        {
            return startFightAniGameObject.activeSelf;
        }
        return false;
    }


    public static void AddEffectAndMovieDelegate(EffectAndMovieDelegate del)
    {
        // Duplicates are not filtered, so a delegate added twice runs twice on each notification.
        effectAndMovieDelegates.Add(del);
    }
	
	/// <summary>
	/// Calls each non-null delegate in registration order with show. Null entries are skipped, not
	/// removed.
	/// </summary>
	private static void ShowEffectAndMovie(bool show)
	{
		if (effectAndMovieDelegates != null)
		{
			for (int i = 0; i < effectAndMovieDelegates.Count; i++)
			{
				EffectAndMovieDelegate del = effectAndMovieDelegates[i];
				if (del != null)
				{
					del(show);
				}
			}
		}
	}
	
}
