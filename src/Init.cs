/*
 * Runs the startup splash. The cat is hidden for 0.8 s. It then spins in repeated eased cycles of
 * _rotateSec each until SelleNo.IsInit() returns true, and a pulsing loading label starts on the
 * third spin. The cat, tweet and mask roots are then eased from their recorded start x toward zero
 * over 0.8 s. The logo sound plays unless muted, and the Title scene loads a second later. Start
 * must capture the start positions before the coroutine moves the roots, and each tween reuses
 * _timeStart and _timeEnd.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 초기화
/// </summary>
public class Init : MonoBehaviour
{
	/// <summary>
	/// 싱글톤 선언
	/// </summary>
	public static Init instance;

	public GameObject cat;
	public GameObject catRoot;
	public GameObject twetRoot;
	public GameObject maskRoot;
	public AudioSource logo;
	public UILabel lblLoading;

	/// <summary>
	/// 마스크 시작 위치
	/// </summary>
	Vector3 _maskStartPos;

	/// <summary>
	/// 고양이 시작 위치
	/// </summary>
	Vector3 _catStartPos;

	/// <summary>
	/// 트위트 시작 위치
	/// </summary>
	Vector3 _twetStartPos;

	Vector3 _eulerAngle = new Vector3(0f, 0f, 0f);

	float _timeEnd;
	float _timeStart;
	/// <summary>
	/// 회전하는 시간(초)
	/// </summary>
	float _rotateSec;
	/// <summary>
	/// 움직이는 시간(초)
	/// </summary>
	float _moveSec;

	/// <summary>
	/// 회전 횟수 카운트
	/// </summary>
	int _spinCount;

	Vector3 _maskPos = new Vector3();
	Vector3 _catPos = new Vector3();
	Vector3 _twetPos = new Vector3();

	float _textAlphaDir = 1f;
	
	/// <summary>
	/// 초기화, 싱글톤 선언
	/// </summary>
	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// 초기화
	/// </summary>
	void Start ()
	{
		_catStartPos = catRoot.transform.localPosition;
		_twetStartPos = twetRoot.transform.localPosition;
		_maskStartPos = maskRoot.transform.localPosition;

		StartCoroutine(InitProcess());
	}

	IEnumerator InitProcess()
	{
		// 고양이 숨기기
		cat.SetActive(false);
		// The label stays hidden until the third spin, so short loads never show it.
		lblLoading.gameObject.SetActive(false);

		yield return new WaitForSeconds (0.4f);

		yield return new WaitForSeconds (0.4f);
		// 고양이 다시 보이기
		cat.SetActive(true);

		// 스핀 텀 잡기
		_spinCount = 0;
		_rotateSec = 1.5f;

		// 데이터 로딩 완료 후 로딩 종료
		do
		{
			// 회전 횟수 올려주기
			_spinCount++;

			// _spinCount only grows, so the label coroutine starts at most once.
			if (_spinCount == 3)
			{
				StartCoroutine ("LoadingTextProcess");
			}

			_timeStart = Time.time;
			_timeEnd = _timeStart + _rotateSec;

			// Each pass drives the y angle with arguments 0 and 720 over _rotateSec.
			while (Time.time < _timeEnd)
			{
				_eulerAngle.y = MathDatas.easeInOut(Time.time - _timeStart, 0f, 720f, 1f, _rotateSec);
				
				cat.transform.localEulerAngles = _eulerAngle;

				yield return null;
			}
		} while (SelleNo.IsInit() == false);

		// 제거
		lblLoading.gameObject.SetActive(false);
		// The last frame of a spin can stop short of the end angle, so the rotation is reset here.
		cat.transform.localEulerAngles = Vector3.zero;

		_moveSec = 0.8f;
		
		_timeStart = Time.time;
		_timeEnd = _timeStart + _moveSec;

		while (Time.time < _timeEnd)
		{
			// The change is the negated start x, so each root ends near x 0. Only x is written,
			// and y and z stay 0 from the field initialisers.
			_catPos.x = MathDatas.easeInOut(Time.time - _timeStart, _catStartPos.x, -_catStartPos.x, 1f, _moveSec);
			_twetPos.x = MathDatas.easeInOut(Time.time - _timeStart, _twetStartPos.x, -_twetStartPos.x, 1f, _moveSec);
			_maskPos.x = MathDatas.easeInOut(Time.time - _timeStart, _maskStartPos.x, -_maskStartPos.x, 1f, _moveSec);

			catRoot.transform.localPosition = _catPos;
			twetRoot.transform.localPosition = _twetPos;
			maskRoot.transform.localPosition = _maskPos;

			yield return null;
		}
		
		if (AudioManager.GetMuteSound() == false)
		{
			logo.Play();
		}

		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Title");
	}

	IEnumerator LoadingTextProcess()
	{
		lblLoading.gameObject.SetActive(true);
		lblLoading.alpha = 0f;

		while (SelleNo.IsInit() == false)
		{
			// Alpha changes at one unit per second. Starting from 0, the first frame clamps it up
			// to 0.1; it then rises to 0.9 and reverses, so one pulse lasts about 1.6 s.
			lblLoading.alpha += _textAlphaDir * Time.deltaTime;

			if (lblLoading.alpha < 0.1f)
			{
				lblLoading.alpha = 0.1f;
				_textAlphaDir = 1f;
			}

			if (lblLoading.alpha > 0.9f)
			{
				lblLoading.alpha = 0.9f;
				_textAlphaDir = -1f;
			}

			yield return null;
		}

		// Once loading finishes, the label fades out from its current alpha at the same rate.
		while (lblLoading.alpha > 0f)
		{
			lblLoading.alpha += -1f * Time.deltaTime;

			yield return null;
		}
		
		// 제거
		lblLoading.gameObject.SetActive(false);
	}
}
