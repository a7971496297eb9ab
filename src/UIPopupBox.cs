/*
 * Plays a reward-box popup. Open resets the reward pose and starts OpenProcess, which waits for
 * the box animation, then shows a stone or an EXP value. It lifts and turns the reward, and only
 * then shows the close button. The field of view follows the popup's scale while _isClickable
 * (inherited from the base class) is false. Close hides everything and refreshes the EXP and stone
 * displays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPopupBox : UIPopupBase
{
	public static UIPopupBox instance;

	public UIButton btnClose;
	public Camera boxCamera;
	public GameObject camera;
	public GameObject box;
	public Animator boxAnimator;
	public ParticleSystem effDropItem;
	public TextMesh lblTitle;
	public TextMesh lblValue;
	public GameObject reward;
	public GameObject rewardStone;
	public GameObject rewardText;
	
	private string _type;
	private int _value;
	private float _rewardUpStartSec;
	private Vector3 _rewardPosVec = new Vector3 (0, 0.014f, 0.09699845f);
	private Vector3 _rewardRotVec = new Vector3 (0, 0, 0);
	private float _rewardUpSec = 0.5f;

	void Awake ()
	{
		instance = this;
	}
		
	void Start ()
	{
		gameObject.transform.localPosition = Vector3.zero;
		UIEventListener.Get (btnClose.gameObject).onClick += OnClose;
		// Starts hidden. This also runs the refresh calls in Close once at startup.
		Close ();
	}
	
	public void Open (string type_p, int value_p)
	{
		_type = type_p;
		_value = value_p;

		gameObject.SetActive (true);
		camera.SetActive (true);
		box.SetActive (true);

		boxAnimator.Play ("boxOpen");
		boxCamera.fieldOfView = 170;
		View ();

		btnClose.gameObject.SetActive (false);

		// Resets the reward to its rest pose, so a second open starts from the start again.
		_rewardPosVec.y = 0.014f;
		reward.transform.localPosition = _rewardPosVec;
		_rewardRotVec.y = 0;
		reward.transform.localEulerAngles = _rewardRotVec;
		StartCoroutine (OpenProcess ());
	}

	private IEnumerator OpenProcess ()
	{
		yield return new WaitForSeconds (1.6f);
		effDropItem.Play ();

		rewardStone.SetActive (false);
		rewardText.SetActive (false);


		// Any type other than "STONE" or "EXP" leaves both reward objects hidden.
		switch (_type) {
		case "STONE":
			rewardStone.SetActive (true);
			break;
		case "EXP":
			rewardText.SetActive (true);
			

			lblTitle.text = "EXP";
			lblValue.text = "+" + Util.GetCommaScore (_value);
			break;
		}
		AudioManager.PlaySound (AudioManager.SOUND.REWARD_BOX);

		_rewardUpStartSec = Time.time;
		// The lift and turn are eased over _rewardUpSec seconds, one step per frame.
		while (Time.time < _rewardUpStartSec + _rewardUpSec) {
			_rewardPosVec.y = MathDatas.easeOut (Time.time - _rewardUpStartSec, 0.014f, 0.189f, 1, _rewardUpSec);
			_rewardRotVec.y = MathDatas.easeOut (Time.time - _rewardUpStartSec, 0, -30, 1, _rewardUpSec);
			reward.transform.localPosition = _rewardPosVec;
			reward.transform.localEulerAngles = _rewardRotVec;
			yield return null;
		}

		// The loop can end before the final frame, so the rotation is set to its end value of -30.
		_rewardRotVec.y = -30;
		reward.transform.localEulerAngles = _rewardRotVec;
		yield return new WaitForSeconds (0.5f);

		// The close button appears about 2.6 seconds after Open.
		btnClose.gameObject.SetActive (true);
	
	}

	public void OnClose (GameObject go_p)
	{
		if (_isClickable) {
			Close ();
			AudioManager.PlaySound (AudioManager.SOUND.CLICK_YES);
		}
	}
	
	private void Close ()
	{
		effDropItem.Stop ();
		boxAnimator.Play ("boxIdle");
		camera.SetActive (false);
		box.SetActive (false);
		gameObject.SetActive (false);

		UIGamePlay.instance.RefreshExp ();
		UIGamePlay.instance.RefreshStone ();
	}
	
	void Update ()
	{
		base.Update ();
		if (!_isClickable) {
			// A scale of 1 gives 55, and a scale of 0.5 gives 105.
			boxCamera.fieldOfView = 55 + (1 - gameObject.transform.localScale.x) * 100;
		} else {
			if (boxCamera.fieldOfView != 55) {
				boxCamera.fieldOfView = 55;
			}
		}
	}
}
