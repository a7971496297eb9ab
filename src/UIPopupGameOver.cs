/*
 * Game-over screen that shows PlayerInfo's score and best as comma-grouped whole numbers. Start
 * hooks both buttons and then closes. Restart closes, starts UIGamePlay's restart animation and
 * calls GamePlay's Restart one second later through Invoke, which finds the method by name at run
 * time. Close hides the screen and leaves the board untouched.
 */
using UnityEngine;

public class UIPopupGameOver : UIPopupBase
{
	public static UIPopupGameOver instance;

	public UILabel lblScore;
	public UILabel lblBest;
	public UIButton btnRestart;
	public UIButton btnClose;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnRestart.gameObject).onClick += OnRestart;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		Close();
	}

	public void Open()
	{
		gameObject.SetActive(true);
		View();
		lblScore.text = Util.GetCommaScore((int)PlayerInfo.instance.score);
		lblBest.text = "BEST:" + Util.GetCommaScore((int)PlayerInfo.instance.best);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void OnRestart(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
			Close();
			UIGamePlay.instance.StartRestartAnimation();
			GamePlay.instance.Invoke("Restart", 1f);
		}
	}

	/// <summary>
	/// the board stays as it is, for an undo
	/// </summary>
	void OnClose(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			Close();
		}
	}
}
