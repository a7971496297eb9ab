/*
 * Makes an object hop: one second after Start it rises by a randomized height and falls back over
 * a randomized duration, while its y scale is eased through three timed phases. StartBounce
 * computes every time mark from Time.time and the random picks, and Update reads them each frame,
 * easing up until the midpoint, then down, then restoring the original scale and stopping.
 */
using UnityEngine;

public class Bouncer : MonoBehaviour {
	
	private Vector3 _pos;
	private Vector3 _scale;
	private Vector3 _scaleOriginal;
	
	public float bounceSec = 0.4f;
	public float bounceSecRandomly = 0.4f;
	public float bounceHeight = 0.3f;
	public float bounceHeightRandomly = 0.2f;
	
	private float _startY;
	private float _endY;
	private float _totalY;
	private float _timeStart0;
	private float _timeEnd0;
	private float _timeStart1;
	private float _timeEnd1;
	private float[] _timeScale = new float[4];
	private float _timeTotal;
	private float _timeTotal0;
	private float _timeTotal1;
	private bool _isBouncing;
	private bool _isUp;
	
	public bool isRepeat;
	
	// Use this for initialization
	void Start () {
		// x and z of _pos are captured once here and written back on every bouncing frame, so a
		// sideways move made elsewhere is undone while a bounce runs; _startY is the fixed ground
		// level for every bounce.
		_pos = gameObject.transform.localPosition;
		_scaleOriginal = gameObject.transform.localScale;
		_scale = new Vector3(1f, 1f, 1f);
		
		_startY = _pos.y;
		_isBouncing = false;
		
		Invoke("StartBounce", 1f);
	}

	public void StartBounce()
	{
		// Example: with the defaults and a random pick of 0.2, _timeTotal is 0.6 s, so rising
		// takes 0.3 s, falling takes 0.3 s, and the scale phases end at 0.09 s, 0.27 s and 0.6 s.
		_timeTotal = bounceSec + Random.Range(0f, bounceSecRandomly);
		_timeTotal0 = _timeTotal * 0.5f;
		_timeTotal1 = _timeTotal * 0.5f;
		
		_timeStart0 = Time.time;
		_timeEnd0 = _timeStart0 + _timeTotal0;
		
		_timeStart1 = _timeEnd0;
		_timeEnd1 = _timeStart1 + _timeTotal1;
		
		_totalY = bounceHeight + Random.Range(0f, bounceHeightRandomly);
		_endY = _startY + _totalY;
		_isBouncing = true;
		_isUp = true;
		
		_scale.x = 1f;
		_scale.y = 1f;
		_scale.z = 1f;
		
		_timeScale[0] = Time.time;
		_timeScale[1] = _timeScale[0] + _timeTotal * 0.15f;
		_timeScale[2] = _timeScale[0] + _timeTotal * 0.45f;
		_timeScale[3] = _timeScale[0] + _timeTotal;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(_isBouncing) {
			// The second and third arguments chain from phase to phase: 1 - 0.3 = 0.7, 0.7 + 0.6 =
			// 1.3, 1.3 - 0.3 = 1.0, so each phase starts at the sum the previous one ended on.
			if(Time.time < _timeScale[1]) {
				_scale.x = _scaleOriginal.x;
				_scale.y = MathDatas.easeInOut(Time.time - _timeScale[0], 1f, -0.3f, 1f, _timeScale[1] - _timeScale[0]) * _scaleOriginal.y;
				_scale.z = _scaleOriginal.z;
			}
			else if(Time.time < _timeScale[2]) {
				_scale.x = _scaleOriginal.x;
				_scale.y = MathDatas.easeInOut(Time.time - _timeScale[1], 0.7f, 0.6f, 1f, _timeScale[2] - _timeScale[1]) * _scaleOriginal.y;
				_scale.z = _scaleOriginal.z;
			}
			else if(Time.time < _timeScale[3]) {
				_scale.x = _scaleOriginal.x;
				_scale.y = MathDatas.easeInOut(Time.time - _timeScale[2], 1.3f, -0.3f, 1f, _timeScale[3] - _timeScale[2]) * _scaleOriginal.y;
				_scale.z = _scaleOriginal.z;
			}
			
			if(_isUp) {
				if(Time.time >= _timeEnd0) {
					_pos.y = _endY;
					_isUp = false;
				}
				else {
					_pos.y = MathDatas.easeOut(Time.time - _timeStart0, _startY, _totalY, 2f, _timeTotal0);
				}
			}
			else {
				// Landing restores y and the original scale and clears _isBouncing; with isRepeat
				// set the next Update calls StartBounce again, otherwise only an outside
				// StartBounce call starts another hop.
				if(Time.time >= _timeEnd1) {
					_pos.y = _startY;
					_isBouncing = false;

					_scale.x = _scaleOriginal.x;
					_scale.y = _scaleOriginal.y;
					_scale.z = _scaleOriginal.z;
				}
				else {
					_pos.y = MathDatas.easeIn(Time.time - _timeStart1, _endY, -_totalY, 2f, _timeTotal1);
				}
			}
			
			gameObject.transform.localScale = _scale;
			gameObject.transform.localPosition = _pos;
			
		}
		else {
			if(isRepeat) {
				StartBounce();
			}
		}
		
	}
}
