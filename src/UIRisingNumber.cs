/*
 * Shows a label that rises 100 units in local space and fades out over one second, then
 * deactivates itself. Both setters place the label, in world or local space, then call Rise, which
 * records the start position and time that Update eases from.
 */
using UnityEngine;

/// <summary>
/// a number that rises and fades, then hides
/// </summary>
public class UIRisingNumber : MonoBehaviour
{
	const float RISING_SEC = 1f;
	const float RISING_HEIGHT = 100f;
	const float HIGHLIGHT_SCALE = 1.6f;

	public UILabel lblNumber;

	private float _timeStart;
	private Vector3 _startPosVec;
	private Vector3 _posVec;

	public void SetText(Vector3 worldPos_p, string text_p, bool isHighLight_p)
	{
		gameObject.SetActive(true);
		gameObject.transform.position = worldPos_p;
		Rise(text_p, isHighLight_p);
	}

	public void SetTextLocal(Vector3 localPos_p, string text_p, bool isHighLight_p)
	{
		gameObject.SetActive(true);
		gameObject.transform.localPosition = localPos_p;
		Rise(text_p, isHighLight_p);
	}

	void Rise(string text_p, bool isHighLight_p)
	{
		lblNumber.text = text_p;
		lblNumber.alpha = 1f;
		gameObject.transform.localScale = Vector3.one * (isHighLight_p ? HIGHLIGHT_SCALE : 1f);
		_startPosVec = gameObject.transform.localPosition;
		_timeStart = Time.time;
	}

	void Update()
	{
		if (Time.time - _timeStart >= RISING_SEC) {
			gameObject.SetActive(false);
			return;
		}
		_posVec = _startPosVec;
		// This is easeOut with power 2, so at 0.5 s the rise is 100 × (1 − 0.5²) = 75.
		_posVec.y += MathDatas.easeOut(Time.time - _timeStart, 0f, RISING_HEIGHT, 2f, RISING_SEC);
		gameObject.transform.localPosition = _posVec;
		// This is easeIn with power 2, so the alpha at 0.5 s is 1 − 0.5² = 0.75 and reaches 0 at
		// one second.
		lblNumber.alpha = MathDatas.easeIn(Time.time - _timeStart, 1f, -1f, 2f, RISING_SEC);
	}
}
