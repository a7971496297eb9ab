/*
 * Shows the pages one at a time by activating only the current one. Next advances, and after the
 * last page it hides the popup, shows UIGamePlay's pnlTutorialButtonInfos and calls
 * GamePlay.StartGame; with three pages, Next on index 2 ends the tutorial.
 */
using UnityEngine;

/// <summary>
/// the first play's pages, one after another
/// </summary>
public class UIPopupTutorial : UIPopupBase
{
	public static UIPopupTutorial instance;

	public GameObject[] pages;
	public UIButton btnNext;

	private int _pageIndex;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnNext.gameObject).onClick += OnNext;
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
		View();
		ShowPage(0);
	}

	void ShowPage(int pageIndex_p)
	{
		_pageIndex = pageIndex_p;
		for (int i = 0; i < pages.Length; i++) {
			pages[i].SetActive(i == pageIndex_p);
		}
	}

	void OnNext(GameObject go_p)
	{
		if (!_isClickable) {
			return;
		}
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		if (_pageIndex + 1 < pages.Length) {
			ShowPage(_pageIndex + 1);
		}
		else {
			gameObject.SetActive(false);
			UIGamePlay.instance.pnlTutorialButtonInfos.SetActive(true);
			GamePlay.instance.StartGame();
		}
	}
}
