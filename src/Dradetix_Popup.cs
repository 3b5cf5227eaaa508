/*
 * Keeps one main and one sub window open: Show deactivates the previous main window before
 * activating the new one, and IsShow reports the static open flag. Awake clears that flag and
 * makes the latest popup the shared instance.
 */
using UnityEngine;

//---------------------------------------------------------------------

public class Dradetix_Popup : MonoBehaviour
{
    #region Singletone
    private static GameObject showWnd;    
    public static Dradetix_Popup instance;
    #endregion
	static bool isAtive = false;
	public bool isSub = false;
	public GameObject _subWnd = null;

	void Awake()
	{
		isAtive = false;
		instance = this;
	}

	public void Show(GameObject wnd)
	{
		// Null and the popup's own object are ignored, leaving state unchanged.
		if (wnd != null && wnd != instance.transform.gameObject)
		{
			if (showWnd != null)
				showWnd.SetActive(false);

			showWnd = wnd;
            showWnd.SetActive(true);

			isAtive = true;
		}
	}

	public void ShowSub(GameObject wnd)
	{
		if (wnd != null)
		{
			_subWnd = wnd;
			wnd.SetActive(true);
		
			isSub = true;
		}
	}

	public void Hide()
	{
		// Acts on the last window passed to Show, so a Show must come first.
		showWnd.SetActive(false);
		isAtive = false;
	}

	public void Hide(GameObject wnd)
	{
		wnd.SetActive(false);
		isAtive = false;
	}

	public void HideSub()
	{
		_subWnd.SetActive(false);

		isSub = false;
	}

	public void HideSub(GameObject wnd)
	{
		if (wnd != null)
		{
			wnd.SetActive(false);
			isSub = false;
		}
	}

    public static bool IsShow
	{
        get { if(isAtive) return true; return false; }
	}
}
