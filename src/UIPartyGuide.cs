/*
 * Shows the party's character icons in order, with an arrow between each pair. Init hides every
 * icon and arrow. Refresh turns on entries up to GamePlay's max character index and does not hide
 * the rest.
 */
using UnityEngine;

public class UIPartyGuide : MonoBehaviour
{
	public UISprite[] icons;
	public GameObject[] arrows;
	public UIAtlas[] atlases;
	
	private int _maxCharIndex;
	private CharacterData charData;
	
	void Start ()
	{
		Init ();
	}
	
	public void Init ()
	{
		for (int i = 0; i < icons.Length; i++) {
			icons [i].gameObject.SetActive (false);
			// Arrows are indexed with the icon loop, so arrows must be at least as long as icons.
			arrows [i].gameObject.SetActive (false);
		}
	}
	
	public void Refresh ()
	{
		_maxCharIndex = GamePlay.instance.GetMaxCharIndex ();
		// The bound is inclusive, so icons needs more than _maxCharIndex entries. The arrow before
		// icon i sits at i-1, so a maximum of 2 lights arrows 0 and 1.
		for (int i = 0; i <= _maxCharIndex; i++) {
			charData = PlayerInfo.instance.GetPartyCharData (i);
			icons [i].gameObject.SetActive (true);
			icons [i].atlas = atlases [charData.iconType];
			icons [i].spriteName = charData.iconName;
			icons [i].MakePixelPerfect ();

			if (i > 0) {
				arrows [i - 1].gameObject.SetActive (true);
			}
		}
	}
}
