/*
 * Queues message popups in a static list whose head is the one on screen. Open parses the options
 * into a PopupData, appends it, and shows it at once only when it is the sole entry. PopupNext
 * drops the head and then shows the next popup or hides; PopupClose drops them all. The yes and ok
 * buttons both run OnYes, which advances before calling the head's callback, so a popup the
 * callback opens queues behind any still waiting. Awake clears the list because static fields
 * outlive the object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// message popup: one request shows at a time, the others wait their turn
/// </summary>
public class UIPopup : UIPopupBase
{
	public delegate void OnDelegateMethod();

	public static UIPopup instance;

	public UILabel lblText;
	public UIButton btnYes;
	public UIButton btnNo;
	public UIButton btnOk;
	public GameObject pnlLoading;
	public UISprite pnlIcon;
	public UIAtlas atlasStone;
	public UIAtlas[] atlases;

	private static List<PopupData> _popups = new List<PopupData>();

	void Awake()
	{
		instance = this;
		_popups.Clear();
	}

	void Start()
	{
		UIEventListener.Get(btnYes.gameObject).onClick += OnYes;
		UIEventListener.Get(btnNo.gameObject).onClick += OnNo;
		UIEventListener.Get(btnOk.gameObject).onClick += OnYes;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// options: "icon:stone", "button:ok", "button:loading", "button:ok,icon:NAME,icontype:N"
	/// </summary>
	public static void Open(string text_p, OnDelegateMethod onYes_p, string options_p)
	{
		PopupData data = new PopupData();
		data.text = text_p;
		data.OnCloseEventYes = onYes_p;
		if (!string.IsNullOrEmpty(options_p)) {
			// Each option takes the form key:value. For example, "button:ok,icon:hero,icontype:2"
			// sets button "ok", icon "hero" and iconType 2; unknown keys are ignored.
			foreach (string option in options_p.Split(',')) {
				string[] pair = option.Split(':');
				switch (pair[0].Trim()) {
				case "button":
					data.button = pair[1].Trim();
					break;
				case "icon":
					data.icon = pair[1].Trim();
					break;
				case "icontype":
					data.iconType = int.Parse(pair[1].Trim());
					break;
				}
			}
		}
		// With no button option the type is "yesno"; "loading" shows pnlLoading and no buttons.
		data.type = data.button ?? "yesno";

		_popups.Add(data);
		// A count of 1 means nothing was showing; otherwise the new popup waits for PopupNext.
		if (_popups.Count == 1) {
			instance.Show(data);
		}
	}

	/// <summary>
	/// closes the popup showing and shows the next one
	/// </summary>
	public static void PopupNext()
	{
		if (_popups.Count > 0) {
			_popups.RemoveAt(0);
		}
		if (_popups.Count > 0) {
			instance.Show(_popups[0]);
		}
		else {
			instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// closes the popup showing and drops the waiting ones
	/// </summary>
	public static void PopupClose()
	{
		_popups.Clear();
		instance.gameObject.SetActive(false);
	}

	void Show(PopupData data_p)
	{
		gameObject.SetActive(true);
		View();
		lblText.text = data_p.text;
		btnYes.gameObject.SetActive(data_p.type == "yesno");
		btnNo.gameObject.SetActive(data_p.type == "yesno");
		btnOk.gameObject.SetActive(data_p.type == "ok");
		pnlLoading.SetActive(data_p.type == "loading");
		pnlIcon.gameObject.SetActive(data_p.icon != null);
		if (data_p.icon == "stone") {
			pnlIcon.atlas = atlasStone;
			pnlIcon.spriteName = "stone";
		}
		else if (data_p.icon != null) {
			pnlIcon.atlas = atlases[data_p.iconType];
			pnlIcon.spriteName = data_p.icon;
		}
		pnlIcon.MakePixelPerfect();
	}

	void OnYes(GameObject go_p)
	{
		if (_isClickable && _popups.Count > 0) {
			// The callback is read before PopupNext removes the head it belongs to.
			OnDelegateMethod onYes = _popups[0].OnCloseEventYes;
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
			PopupNext();
			if (onYes != null) {
				onYes();
			}
		}
	}

	void OnNo(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			// No advances the queue without running any callback.
			PopupNext();
		}
	}
}
