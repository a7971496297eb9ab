/*
 * Fades the title panel in over 1 s and accepts taps 0.5 s later. The first accepted tap plays the
 * start sound unless muted, hides the text panel and fades the panel out over 0.5 s. It then shows
 * the back panel and loads GamePlay asynchronously while the label animates dots. _isClickable is
 * cleared on that tap, so the fade-out and load start only once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 타이틀씬
/// </summary>
public class Title : MonoBehaviour
{
	/// <summary>
	/// 전체 버튼
	/// </summary>
	public UIButton btnScreen;
	/// <summary>
	/// 메인 패널
	/// </summary>
	public UIPanel pnlMain;
	/// <summary>
	/// 드그락 드드드그락 딩!!
	/// </summary>
	public AudioSource sndStart;
	public UILabel lblLoading;
	public GameObject pnlText;
	public GameObject pnlBack;

	bool _isClickable;

	float _timeStart;
	float _timeAppearance;

	int _tmpCount = -1;

	// Use this for initialization
	void Start ()
	{
		// enent 핸들링 클릭핸들러 이벤트 추가
		UIEventListener.Get(btnScreen.gameObject).onClick += OnTapScreen;

		_isClickable = false;

		// **투명화
		pnlMain.alpha = 0f;

		pnlBack.SetActive(false);

		// immersive
		SA_Singleton<ImmersiveMode>.instance.EnableImmersiveMode();

		StartCoroutine(StartProcess());
	}

	IEnumerator StartProcess()
	{
		// Appearance
		_timeStart = Time.time;
		_timeAppearance = _timeStart + 1f;
		
		while (Time.time < _timeAppearance)
		{
			pnlMain.alpha = MathDatas.easeInOut(Time.time - _timeStart, 0f, 1f, 1f, 1f);
			
			yield return null;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		_isClickable = true;
	}
	
	void OnTapScreen(GameObject go_p)
	{
		if (_isClickable == true)
		{
			_isClickable = false;
			
			if (AudioManager.GetMuteSound() == false)
			{
				sndStart.Play();
			}
			
			StartCoroutine(EndProcess());

			pnlText.SetActive(false);
		}
	}

	IEnumerator EndProcess()
	{
		// Disappearance
		_timeStart = Time.time;
		_timeAppearance = _timeStart + 0.5f;
		
		while (Time.time < _timeAppearance)
		{
			pnlMain.alpha = MathDatas.easeInOut(Time.time - _timeStart, 1f, -1f, 1f, 0.5f);
			
			yield return null;
		}

		pnlBack.SetActive(true);
		
		AsyncOperation async = Application.LoadLevelAsync ("GamePlay");
		
		while (!async.isDone)
		{
			_tmpCount++;
			
			// _tmpCount starts at -1, so the first frame shows an empty label. It then shows ".",
			// "..", "..." and repeats, one step every 0.2 s, a full cycle of 0.8 s.
			switch (_tmpCount % 4)
			{
			case 0:
				lblLoading.text = string.Empty;
				break;
			case 1:
				lblLoading.text = ".";
				break;
			case 2:
				lblLoading.text = "..";
				break;
			case 3:
				lblLoading.text = "...";
				break;
			}

			yield return new WaitForSeconds(0.2f);
		}
	}
}
