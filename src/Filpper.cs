using UnityEngine;

public class Filpper : MonoBehaviour
{
	/// <summary>
	/// 순서대로 한개 씩만 나타남
	/// </summary>
	public GameObject[] flipObjs;
	
	/// <summary>
	/// flipObjs 의 활성화 순번
	/// </summary>
	int _index = 0;

	/// <summary>
	/// 다음 순번의 플립 오프젝트 등장 시간
	/// </summary>
	float _timeNextFlip;

	/// <summary>
	///  flipObjs 한개 당 활성화 시간(방향 전환 시간)
	/// </summary>
	public float flipSec = 0.6f;

	void Start ()
	{
		// 맨 처음거 빼고는 다 꺼놓기
		for (int i=1; i<flipObjs.Length; i++)
		{
			flipObjs[i].SetActive(false);
		}
		
		_timeNextFlip = Time.time + flipSec;
	}

	void Update ()
	{
		if (_timeNextFlip < Time.time)
		{
			_timeNextFlip = Time.time + flipSec;

			flipObjs[_index].SetActive(false);
			
			_index++;
			if (_index >= flipObjs.Length)
			{
				_index = 0;
			}
			
			flipObjs[_index].SetActive(true);
		}
	}
}
