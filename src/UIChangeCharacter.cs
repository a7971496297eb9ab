/*
 * Lets the player put a given hero into a party slot. Open stores the hero index, clears both the
 * local pick and UIChangeCharacterButton's static last-changed state, shows the popup, then gives
 * each slot button its index and the hero PlayerInfo holds there. The buttons report the pick
 * through SetJoinCharacter. OnOk writes the pick to PlayerInfo and refreshes UIGamePlay, while
 * OnCancel only hides. Start hooks both buttons and then hides the object, so Open is the way in.
 */
using UnityEngine;

/// <summary>
/// choose the party slot a hero joins
/// </summary>
public class UIChangeCharacter : UIPopupBase
{
	public static UIChangeCharacter instance;

	public int readyCharIndex;

	public UIChangeCharacterButton[] slotButtons;
	public UIButton btnOk;
	public UIButton btnCancel;

	/// <summary>
	/// -1 means no slot is picked, and OnOk refuses with CLICK_NO while it is negative.
	/// </summary>
	private int _joinSlotIndex = -1;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnOk.gameObject).onClick += OnOk;
		UIEventListener.Get(btnCancel.gameObject).onClick += OnCancel;
		gameObject.SetActive(false);
	}

	public void Open(int charIndex_p)
	{
		readyCharIndex = charIndex_p;
		// Resetting here keeps a pick from an earlier opening from carrying over to this hero.
		_joinSlotIndex = -1;
		UIChangeCharacterButton.lastChangedButton = null;
		UIChangeCharacterButton.lastChangedButtonCharIndex = -1;

		gameObject.SetActive(true);
		View();

		for (int i = 0; i < slotButtons.Length; i++) {
			slotButtons[i].SetSlotIndex(i);
			slotButtons[i].SetChar(PlayerInfo.instance.GetPartyCharIndex(i));
		}
	}

	/// <summary>
	/// the slot the player picked, -1 when undone
	/// </summary>
	public void SetJoinCharacter(int slotIndex_p)
	{
		_joinSlotIndex = slotIndex_p;
	}

	void OnOk(GameObject go_p)
	{
		if (!_isClickable) {
			return;
		}
		if (_joinSlotIndex < 0) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			return;
		}
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
		PlayerInfo.instance.SetPartyCharIndex(_joinSlotIndex, readyCharIndex);
		UIGamePlay.instance.RefreshSelectedHero(readyCharIndex);
		UIGamePlay.instance.RefreshPartyClasses();
		gameObject.SetActive(false);
	}

	void OnCancel(GameObject go_p)
	{
		if (_isClickable) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
			gameObject.SetActive(false);
		}
	}
}
