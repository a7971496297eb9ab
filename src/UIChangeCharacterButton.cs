/*
 * Shows one character's icon, class icon, name and locked state on a button, and handles clicks
 * that preview swapping the ready character into this button's slot. The two static fields are
 * shared by every button, so at most one button holds a pending swap, together with the character
 * it showed before. SetChar must run before a click so that the lock flag is set.
 */
using UnityEngine;

public class UIChangeCharacterButton : MonoBehaviour {

	public static UIChangeCharacterButton lastChangedButton;
	/// <summary>
	/// Character index to restore on lastChangedButton; -1 means nothing to restore.
	/// </summary>
	public static int lastChangedButtonCharIndex;

	public UIButton btn;
	public UILabel lblName;
	public UILabel lblStatus;
	public UISprite pnlIcon;
	public UISprite pnlIconClass;
	public UIAtlas[] atlases;

	CharacterData cd;
	int _slotIndex;
	int _charIndex;

	Color _lockedColor = new Color(0.2f, 0.2f, 0.2f);
	bool _isLocked;

    void Start()
    {
        UIEventListener.Get(btn.gameObject).onClick += OnSelect;
    }

    public void SetSlotIndex(int slotIndex_p)
    {
        _slotIndex = slotIndex_p;
    }

    public void SetChar(int charIndex_p)
    {
        _charIndex = charIndex_p;

		cd = CharacterDatas.GetCharData(charIndex_p);
        // iconType is used directly as an index into atlases, so it must fall inside that array.
        pnlIcon.atlas = atlases[cd.iconType];
        pnlIcon.spriteName = cd.iconName;
        pnlIcon.MakePixelPerfect();
		pnlIconClass.spriteName = cd.GetClassIconSpriteName();
		pnlIconClass.MakePixelPerfect();
        lblName.text = cd.name;

        if (PlayerInfo.instance.IsUnlockedChar(_charIndex) == false)
        {
            pnlIcon.color = _lockedColor;
            lblStatus.text = "Locked";
            _isLocked = true;
        }
        else
        {
            pnlIcon.color = Color.white;
            lblStatus.text = string.Empty;
            _isLocked = false;
        }
    }

    void OnSelect (GameObject go_p)
    {
        if (_isLocked == false)
        {
            // A second click on the same button undoes the swap, and -1 tells UIChangeCharacter
            // that no slot is chosen.
            if (lastChangedButton == this)
            {
				// chang back to origin
                lastChangedButton.SetChar(lastChangedButtonCharIndex);
                lastChangedButton = null;
                lastChangedButtonCharIndex = -1;
                UIChangeCharacter.instance.SetJoinCharacter(-1);
                AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
            }
            else
            {
				// return origin of last clicked button
                if (lastChangedButton != null && lastChangedButtonCharIndex > -1)
                {
                    lastChangedButton.SetChar(lastChangedButtonCharIndex);
                }

				// set new change button target
                lastChangedButton = this;
                // Saved before SetChar below overwrites _charIndex with the ready character's
                // index.
                lastChangedButtonCharIndex = _charIndex;
                SetChar(UIChangeCharacter.instance.readyCharIndex);
                UIChangeCharacter.instance.SetJoinCharacter(_slotIndex);
                AudioManager.PlaySound(AudioManager.SOUND.CLICK_YES);
            }
        }
        else
        {
            AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
        }
    }
}
