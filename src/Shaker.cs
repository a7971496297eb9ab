/*
 * Bobs the object up and down along local y around the position it had at Start for a set
 * duration, then puts it back.
 */
using UnityEngine;
using System.Collections;

public class Shaker : MonoBehaviour {
	private Vector3 _posOriginal;
	private float _endTime;
	private float _totalSec;
	private float _shakeTimeLine;
	private float _power;
	private float _dy;
	private Vector3 _pos = new Vector3(0,0,0);

	void Start () {
		_posOriginal = gameObject.transform.localPosition;
	}

	public void StartShakeY(float power_p, float sec_p) {
		_power = power_p;
		_totalSec = sec_p;
		_endTime = Time.time + sec_p;
		// Stopping first restarts the shake instead of running two loops that fight over the
		// position, and the restart resets the phase to 0.
		StopCoroutine("ShakeYProcess");
		StartCoroutine("ShakeYProcess");
	}
	
	private IEnumerator ShakeYProcess() {
		_shakeTimeLine = 0f;
		_pos = _posOriginal;
		
		while (Time.time < _endTime) {
			// The phase advances 3520 × sec degrees per second, so a 0.5 s shake advances 1760°/s,
			// about 880° or 2.4 oscillations in total.
			_shakeTimeLine += Time.deltaTime * 3520f * _totalSec;
			Debug.Log(_shakeTimeLine);
			_dy = Mathf.Sin(_shakeTimeLine * Mathf.Deg2Rad);
			_pos.y = _posOriginal.y + _dy * _power;
			gameObject.transform.localPosition = _pos;
			yield return null;
		}

		gameObject.transform.localPosition = _posOriginal;
	}

}
