/*
 * Shows one of four panels for a character and acts on whichever panel is active when the button
 * is clicked. Refresh loads the character's unlock state, level and upgrade price, hides all
 * panels, then shows one and sets whether the button is enabled. A click on the buy panel calls
 * the gameplay buy. A click on the upgrade panel checks and spends stones, raises the level and
 * shows a loading popup, and a coroutine refreshes the button afterwards. Refresh must run before
 * any click so the stored index and price are set.
 */
using UnityEngine;
using System.Collections;

public class UIButtonCharacterUpgrade : MonoBehaviour
{
    public GameObject pnlMax;
    public GameObject pnlUpgrade;
    public GameObject pnlBuy;
    public GameObject pnlUnlockLimit;
    public UIButton btn;
    public UILabel lblUnlockLimit;
    public UILabel lblPrice;
    public UILabel lblUpgradeStone;
    /// <summary>
    /// Set only by Refresh, so clicks and the upgrade coroutine act on the last refreshed
    /// character.
    /// </summary>
    int _charIndex;
    CharacterData charData;
    bool _isUnlockChar;
    /// <summary>
    /// Cached by Refresh; the stone check and the deduction both use this value rather than a fresh
    /// lookup.
    /// </summary>
    int _upgradablePrice;

    void Start ()
    {
        UIEventListener.Get(btn.gameObject).onClick += OnClick;
    }

    void OnClick (GameObject go_p)
    {
        if (pnlBuy.activeSelf)
        {
			Debug.Log("BUY : " + _charIndex);

            GamePlay.instance.BuyChar(_charIndex, 0);

			SelleNo.AnalyticsEvent("Heroes", "Button", "BuyChar" + _charIndex, 0);
        }
        else if (pnlUpgrade.activeSelf)
        {
            Debug.Log("Upgrade : " + _charIndex);
            if (UIGamePlay.instance.CheckStone(_upgradablePrice))
            {
                // Stones are spent before the level rises, so the next Refresh reads the new
                // level's price.
                PlayerInfo.instance.AddStone(-_upgradablePrice);
                PlayerInfo.instance.CharLevelUp(_charIndex);
                UIPopup.Open(string.Empty, null, "button:loading");
                StartCoroutine(UpgradeProcess());

				SelleNo.AnalyticsEvent("Heroes", "Button", "UgradeChar" + _charIndex, 0);
            }
        }
    }

    IEnumerator UpgradeProcess ()
    {
        // Waits one second under the loading popup before refreshing, moving past the popup and
        // opening the level-up popup.
        yield return new WaitForSeconds(1);
        Refresh(_charIndex);
        UIPopup.PopupNext();
        UIPopupUnlockChar.instance.Open(UIPopupUnlockChar.TYPE.LEVELUP, _charIndex);
        UIGamePlay.instance.RefreshStone();
    }

    public void Refresh (int charIndex_p)
    {
        _charIndex = charIndex_p;
        charData = CharacterDatas.GetCharData(charIndex_p);
        _isUnlockChar = PlayerInfo.instance.IsUnlockedChar(charIndex_p);
        _upgradablePrice = PlayerInfo.instance.GetCharLevelUpPrice(charIndex_p);

        pnlMax.gameObject.SetActive(false);
        pnlUpgrade.gameObject.SetActive(false);
        pnlBuy.gameObject.SetActive(false);
        pnlUnlockLimit.gameObject.SetActive(false);

        if (_isUnlockChar)
        {
            // Level 2 or higher counts as maxed: the max panel shows and the button is disabled.
            if (PlayerInfo.instance.GetCharLevel(charIndex_p) >= 2)
            {
                pnlMax.gameObject.SetActive(true);
                btn.isEnabled = false;
            }
            else
            {
                pnlUpgrade.gameObject.SetActive(true);
                btn.isEnabled = true;
                lblUpgradeStone.text = "X" + _upgradablePrice.ToString();
            }
        }
        else
        {
            if (_charIndex < PlayerInfo.RANDOM_UNLOCK_MIN_INDEX)
            {
                pnlUnlockLimit.gameObject.SetActive(true);
                lblUnlockLimit.text = "Unlock\nfrom Game";
                btn.isEnabled = false;
            }
            else
            {
                pnlBuy.gameObject.SetActive(true);
                lblPrice.text = PlayerInfo.instance.GetCharDisplayPrice(charIndex_p);

                // Buying is enabled only up to the returned index; if it returns 5, index 6 shows
                // its price but stays disabled.
                if (PlayerInfo.instance.GetCharUnlockableRandomMaxIndex() < charIndex_p)
                {
                    btn.isEnabled = false;
                }
                else
                {
                    btn.isEnabled = true;
                }
            }
        }
    }
}
