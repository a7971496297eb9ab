/*
 * Holds the data for one popup: type, text, icon, button, close callback.
 */
using UnityEngine;

class PopupData
{
	public string type;
	public string text;
	public string icon;
	public UIPopup.OnDelegateMethod OnCloseEventYes;
	public int iconType = -1;
	public string button;
}
