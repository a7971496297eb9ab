/*
 * Shows one hero's card: a title chosen by TYPE, the name, the class icon and stats for the level
 * PlayerInfo holds, plus a copy of the hero under charRoot, with CameraManager's unlockCamera on
 * while the card is open. An INFO card for a hero that is not unlocked shows "Locked" instead of
 * stats. RemoveChar destroys the loaded hero before a new one loads and on close, so at most one
 * copy exists.
 */
using UnityEngine;

/// <summary>
/// a hero's card: new hero, level up, or info
/// </summary>
public class UIPopupUnlockChar : UIPopupBase
{
	public enum TYPE
	{
		INFO,
		NEW,
		LEVELUP
	}

	public static UIPopupUnlockChar instance;

	public UILabel lblTitle;
	public UILabel lblName;
	public UILabel lblInfo;
	public UISprite pnlClass;
	public UIButton btnClose;
	public GameObject charRoot;

	private GameObject _loadedChar;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		gameObject.SetActive(false);
	}

	public void Open(TYPE type_p, int charIndex_p)
	{
		CharacterData charData = CharacterDatas.GetCharData(charIndex_p);

		gameObject.SetActive(true);
		View();

		switch (type_p) {
		case TYPE.NEW:
			lblTitle.text = "New Hero!";
			AudioManager.PlaySound(AudioManager.SOUND.NEWHERO);
			break;
		case TYPE.LEVELUP:
			lblTitle.text = "Level Up!";
			break;
		default:
			// The index is zero-based, so index 0 shows "No.1".
			lblTitle.text = "No." + (charIndex_p + 1);
			break;
		}
		lblName.text = CharacterDatas.GetCharName(charIndex_p);
		pnlClass.spriteName = charData.GetClassIconSpriteName();

		if (type_p != TYPE.INFO || PlayerInfo.instance.IsUnlockedChar(charIndex_p)) {
			int level = PlayerInfo.instance.GetCharLevel(charIndex_p);
			// The level is stored zero-based as well: level 0 shows "Lv.1" and is what the stat
			// getters receive.
			lblInfo.text = "Lv." + (level + 1)
				+ "\nDamage " + charData.GetDamage(level)
				+ "\nCritical " + charData.GetCritical(level) + "%"
				+ "\nExp " + charData.GetExp(level)
				+ "\nScore X" + charData.GetScoreBonus(level);
		}
		else {
			lblInfo.text = "Locked";
		}

		RemoveChar();
		_loadedChar = CharacterDatas.GetCharObject(charRoot, charIndex_p);
		CameraManager.instance.unlockCamera.enabled = true;
	}

	void RemoveChar()
	{
		if (_loadedChar != null) {
			Destroy(_loadedChar);
			_loadedChar = null;
		}
	}

	void OnClose(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
			RemoveChar();
			CameraManager.instance.unlockCamera.enabled = false;
			gameObject.SetActive(false);
		}
	}
}
