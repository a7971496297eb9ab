/*
 * Shrinks the popup to zero scale when View is called, then Update grows it over half a second and
 * marks it clickable only once that opening time has passed.
 */
using UnityEngine;

public class UIPopupBase : MonoBehaviour
{
	protected const float OPENING_SEC = 0.5f;

	protected bool _isClickable;
	protected float _timeOpeningEnd;
	protected Vector3 _scaleVec = new Vector3 ();
	
	void Start ()
	{

	}
	
	public bool IsClickable ()
	{
		return _isClickable;
	}
	
	protected void View ()
	{
		_scaleVec.x = 0;
		_scaleVec.y = 0;
		_isClickable = false;
		gameObject.transform.localScale = _scaleVec;
		_timeOpeningEnd = Time.time + OPENING_SEC;
	}
	
	protected void Update ()
	{
		if (!_isClickable) {
			if (Time.time <= _timeOpeningEnd) {
				// The first argument is the time elapsed since View: 0.2 s after View, end minus
				// now is 0.3, giving 0.2.
				_scaleVec.x = MathDatas.easeInOut (OPENING_SEC - (_timeOpeningEnd - Time.time), 0, 1, 2, OPENING_SEC);
				_scaleVec.y = _scaleVec.x;
				gameObject.transform.localScale = _scaleVec;
			} else {
				// Snaps to exactly full scale once the opening time has passed.
				_scaleVec.x = 1;
				_scaleVec.y = 1;
				gameObject.transform.localScale = _scaleVec;
				_isClickable = true;
			}
		}
	}
}
