/*
 * Shows one entry in the monster book: its icon, level label, and locked or cleared state. The
 * state comes from comparing the entry's index with the player's encounterMonsterIndex. Only
 * cleared entries respond to clicks. A click loads that monster into the shared screenshot studio
 * of UIMonsterBook.
 */
using UnityEngine;

public class UIMonsterBookButton : MonoBehaviour
{
	public UIButton btn;
	public UILabel lblName;
	public UILabel lblStatus;
	public UILabel lblClear;
	public UISprite pnlIcon;
	public UIAtlas[] atlases;

	private int _monsterIndex;
	private bool _isClickable;
	private string _spritename;
	private string _tmpStr;
	private string[] _tmpStrs;
	private Color _lockedColor = new Color (0.2f, 0.2f, 0.2f);
	void Start ()
	{
		UIEventListener.Get (btn.gameObject).onClick += OnSelect;
	}

	public void SetMonster (int monsterIndex_p)
	{
		_monsterIndex = monsterIndex_p;
		// The sprite name is the second '_'-separated part of the resource path, so a path like
		// "a_b" gives "b". A path with no '_' throws here.
		_tmpStr = CharacterDatas.GetMonsterResourcePath (_monsterIndex);
		_tmpStrs = _tmpStr.Split ('_');
		_spritename = _tmpStrs [1];
		pnlIcon.spriteName = _spritename;
		pnlIcon.MakePixelPerfect ();
		lblName.text = "Lv." + _monsterIndex;

		// Entries beyond the current encounter are dimmed and marked with the status label.
		if (_monsterIndex > (int)PlayerInfo.instance.encounterMonsterIndex) {
			pnlIcon.color = _lockedColor;
			lblStatus.gameObject.SetActive (true);
		} else {
			pnlIcon.color = Color.white;
			lblStatus.gameObject.SetActive (false);
		}

		// Only entries strictly below the encounter count as cleared. With encounterMonsterIndex
		// 5, index 5 is shown unlocked but is neither marked clear nor clickable.
		if (_monsterIndex < (int)PlayerInfo.instance.encounterMonsterIndex) {
			lblClear.gameObject.SetActive (true);
			_isClickable = true;
		} else {
			lblClear.gameObject.SetActive (false);
			_isClickable = false;
		}
	}

	private void OnSelect (GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound (AudioManager.SOUND.CLICK_YES);
			UIMonsterBook.instance.pnlScreenShot.SetActive (true);
			CameraManager.instance.SetShareStudio (1);
			UIMonsterBook.instance.monsterShareCamera.gameObject.SetActive (true);
			// The loaded monster is turned to face the camera and scaled to 0.8, and the caption
			// repeats the level.
			UIMonsterBook.instance.monsterCharLoaded = CharacterDatas.GetMonsterObject (UIMonsterBook.instance.monsterChar, _monsterIndex);
			UIMonsterBook.instance.monsterCharLoaded.transform.localEulerAngles = Vector3.up * 180;
			UIMonsterBook.instance.monsterCharLoaded.transform.localScale = Vector3.one * 0.8f;
			UIMonsterBook.instance.monsterShareTextMesh.text = "Monster\nLv." + _monsterIndex.ToString ();
		}
	}
}
