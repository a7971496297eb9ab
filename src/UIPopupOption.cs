/*
 * Settings popup. Each toggle handler plays a click, flips one stored setting through
 * AudioManager, SelleNo or PlayerInfo, then calls Refresh, which rewrites all four labels from the
 * stored state, so the labels show what was stored. Only Close checks _isClickable; the toggle and
 * restore buttons respond whenever the popup takes touches.
 */
using UnityEngine;

/// <summary>
/// the settings the game keeps: sound, music, notifications, map rotation, and restore purchases
/// </summary>
public class UIPopupOption : UIPopupBase
{
	public static UIPopupOption instance;

	public UIButton btnSound;
	public UIButton btnMusic;
	public UIButton btnNotification;
	public UIButton btnMapRotate;
	public UIButton btnRestore;
	public UIButton btnClose;
	public UILabel lblSound;
	public UILabel lblMusic;
	public UILabel lblNotification;
	public UILabel lblMapRotate;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnSound.gameObject).onClick += OnSound;
		UIEventListener.Get(btnMusic.gameObject).onClick += OnMusic;
		UIEventListener.Get(btnNotification.gameObject).onClick += OnNotification;
		UIEventListener.Get(btnMapRotate.gameObject).onClick += OnMapRotate;
		UIEventListener.Get(btnRestore.gameObject).onClick += OnRestore;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
		View();
		Refresh();
	}

	void Refresh()
	{
		lblSound.text = "Sound " + OnOff(!AudioManager.GetMuteSound());
		lblMusic.text = "Music " + OnOff(!AudioManager.GetMuteBgm());
		lblNotification.text = "Notification " + OnOff(!SelleNo.IsNotificationAlarmOff());
		lblMapRotate.text = "Map Rotation " + OnOff(!PlayerInfo.instance.IsMapAngleRotateOff());
	}

	string OnOff(bool isOn_p)
	{
		return isOn_p ? "On" : "Off";
	}

	void OnSound(GameObject go_p)
	{
		// Unlike the other handlers, this one changes the setting before playing the click.
		AudioManager.SetToggleSound();
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		Refresh();
	}

	void OnMusic(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		AudioManager.SetToggleBgm();
		Refresh();
	}

	void OnNotification(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		// The value passed is the current "on" state, e.g. true while notifications are on;
		// Refresh then reads the stored result back.
		SelleNo.SetLocalNotificationAlarm(!SelleNo.IsNotificationAlarmOff());
		Refresh();
	}

	void OnMapRotate(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		PlayerInfo.instance.SetMapAngleRotateOff(!PlayerInfo.instance.IsMapAngleRotateOff());
		// The camera is refreshed only in GAMEPLAY status; in HEROES or MONSTER only the stored
		// setting changes for now.
		if (CameraManager.instance.status == GameData.STATUS.GAMEPLAY) {
			CameraManager.instance.RefreshGameCameraRotate();
		}
		Refresh();
	}

	void OnRestore(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		// Restore changes no label, so there is no Refresh.
		SelleNo.RestorePurchase();
	}

	void OnClose(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			gameObject.SetActive(false);
		}
	}
}
