/*
 * A popup listing a button per monster, with a screenshot panel for sharing. Start wires the three
 * buttons and hides the template button, the screenshot panel, its camera and the popup itself;
 * Open shows the popup and fills the list. Sharing renders the share camera off screen, copies the
 * image into a Texture2D and passes it to SelleNo with the share TextMesh's text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// the monsters met so far, and the screenshot of a cleared one to share
/// </summary>
public class UIMonsterBook : UIPopupBase
{
	public static UIMonsterBook instance;

	public UIMonsterBookButton monsterButton;
	public List<UIMonsterBookButton> monsterButtons = new List<UIMonsterBookButton>();
	public UIButton btnClose;

	public GameObject pnlScreenShot;
	public Camera monsterShareCamera;
	public GameObject monsterChar;
	public GameObject monsterCharLoaded;
	public TextMesh monsterShareTextMesh;
	public UIButton btnShare;
	public UIButton btnScreenShotClose;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		UIEventListener.Get(btnShare.gameObject).onClick += OnShare;
		UIEventListener.Get(btnScreenShotClose.gameObject).onClick += OnScreenShotClose;
		monsterButton.gameObject.SetActive(false);
		pnlScreenShot.SetActive(false);
		monsterShareCamera.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
		View();

		// Buttons made on an earlier open are reused and only given their monster again, so the
		// list only grows.
		for (int i = 0; i < CharacterDatas.GetTotalMonsterNumWithoutTwetCat(); i++) {
			if (monsterButtons.Count <= i) {
				monsterButtons.Add(Instantiate(monsterButton) as UIMonsterBookButton);
				monsterButtons[i].gameObject.transform.parent = monsterButton.gameObject.transform.parent;
				monsterButtons[i].gameObject.transform.localScale = Vector3.one;
				// Four columns 150 apart: button 5 goes to (-75, 150).
				monsterButtons[i].gameObject.transform.localPosition = new Vector3(i % 4 * 150 - 225, 300 - i / 4 * 150, 0);
				monsterButtons[i].gameObject.name = "Monster" + i;
				monsterButtons[i].gameObject.SetActive(true);
			}
			monsterButtons[i].SetMonster(i);
		}
	}

	void OnClose(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			gameObject.SetActive(false);
		}
	}

	void OnShare(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
		// 512 high and 512 times the camera's aspect wide, so 256 wide at aspect 0.5.
		Texture2D screenShot = new Texture2D((int)(512 * monsterShareCamera.aspect), 512);
		RenderTexture renderTexture = new RenderTexture(screenShot.width, screenShot.height, 24);
		monsterShareCamera.targetTexture = renderTexture;
		monsterShareCamera.Render();
		// ReadPixels copies from the active RenderTexture, so the render target is made active
		// first and both settings are cleared afterwards.
		RenderTexture.active = renderTexture;
		screenShot.ReadPixels(new Rect(0, 0, screenShot.width, screenShot.height), 0, 0);
		screenShot.Apply();
		monsterShareCamera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(renderTexture);
		SelleNo.Share("I beat " + monsterShareTextMesh.text.Replace("\n", " ") + " in Pop! Heroes!", screenShot);
		SelleNo.AnalyticsEvent("Monsters", "Button", "Share");
	}

	void OnScreenShotClose(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
		pnlScreenShot.SetActive(false);
		monsterShareCamera.gameObject.SetActive(false);
		if (monsterCharLoaded != null) {
			Destroy(monsterCharLoaded);
			monsterCharLoaded = null;
		}
		CameraManager.instance.SetShareStudio(-1);
	}
}
