using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 영웅 목록 관리
/// </summary>
public class Heroes : MonoBehaviour
{
	/// <summary>
	/// 싱글톤 선언
	/// </summary>
	public static Heroes instance;
	
	public TowerCell towerCell_base;
	public List<TowerCell> towerCells;
	public GameObject ground;

	/// <summary>
	/// 초기화 완료여부, true 설 초기화가 필요함
	/// </summary>
	bool _isUpdate = false;

	/// <summary>
	/// 초기화 상태 여부
	/// </summary>
	int _updateTowerIndex = 0;

	/// <summary>
	/// 선택된 캐릭터 인덱스
	/// </summary>
	int _selectedCharIndex = -1;

	/// <summary>
	/// 캐릭터 화면 이동 자동화중
	/// </summary>
	bool _isAutoMoving = false;

	/// <summary>
	/// 작동 텀 잠자기 타이머
	/// </summary>
	float _timeLock = 0f;

	/// <summary>
	/// 화면 자동 이동 시간
	/// </summary>
	float _timeAutoMoving = 0f;

	/// <summary>
	/// 화면 자동 이동 시간 시작시간
	/// </summary>
	float _timeAutoMovingStart = 0f;

	/// <summary>
	/// 임시값을 담아둘 곳
	/// </summary>
	int _tmpIndex = 0;

	/// <summary>
	/// 자동 이동 화면 y 시작 위치
	/// </summary>
	float _autoMovingStartY = 0f;

	/// <summary>
	/// 자동 이동 화면 y 끝 위치
	/// </summary>
	float _autoMovingEndY = 0f;

	/// <summary>
	/// 임시 카메라 포지션
	/// </summary>
	Vector3 _tmpCameraPos = Vector3.zero;

	/// <summary>
	/// 임시 타겟 인덱스
	/// </summary>
	int _tmpTargetIndex;
	
	/// <summary>
	/// 초기화, 싱글톤 선언
	/// </summary>
	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		// The template stays hidden, and each clone is activated on creation.
		towerCell_base.gameObject.SetActive(false);
	}

	/// <summary>
	/// 갱신 시작
	/// </summary>
	public void Refresh()
	{
		// A rebuild restarts at index 0. Existing cells are reused and refreshed, and only missing
		// ones are created.
		_isUpdate = true;
		_updateTowerIndex = 0;
	}

	/// <summary>
	/// loop
	/// </summary>
	void Update () 
	{
		// 데이터 초기화 미 완료시 작동 중지
		if (PlayerInfo.instance.IsInited() == false)
		{
			return;
		}

		// 초기화 업데이트가 필요할 땐
		if (_isUpdate == true && _timeLock < Time.time)
		{
			// 갱신 완료시
			if (_updateTowerIndex >= PlayerInfo.TOTAL_CHAR_NUM)
			{
				_isUpdate = false;
			} 
			// 갱신중일때
			else
			{
				// 10개씩 업데이트
				for (int i=0; i<10 && _updateTowerIndex < PlayerInfo.TOTAL_CHAR_NUM; i++)
				{
					// The lock is pushed 0.05 s ahead, so each batch of up to 10 cells is followed
					// by a pause before the next batch.
					_timeLock = Time.time + 0.05f;

					// 업데이트 여부 확인 후 타워 생성
					if (towerCells.Count <= _updateTowerIndex)
					{
						towerCells.Add(Instantiate(towerCell_base) as TowerCell);
						towerCells[_updateTowerIndex].gameObject.SetActive(true);
						towerCells[_updateTowerIndex].gameObject.transform.parent = towerCell_base.gameObject.transform.parent;
						towerCells[_updateTowerIndex].gameObject.transform.localScale = Vector3.one;
						// Clones share the template's parent and stack 2 units down per index, so
						// cell 3 sits at y -6.
						towerCells[_updateTowerIndex].gameObject.transform.localPosition = Vector3.down * (2f*_updateTowerIndex);
					}

					// 타워 갱신
					towerCells[_updateTowerIndex].Refresh(_updateTowerIndex);

					// 바닥 갱신
					ground.gameObject.transform.localPosition = towerCells[_updateTowerIndex].gameObject.transform.localPosition + Vector3.down * 1.4f;

					// 다음 타워로
					_updateTowerIndex++;
				}
			}
		}

		if (_isAutoMoving)
		{
			_tmpCameraPos = CameraManager.instance.gameObject.transform.localPosition;

			// Past the duration the camera snaps to the exact end y and auto-moving stops.
			if (Time.time > _timeAutoMovingStart + _timeAutoMoving)
			{
				_tmpCameraPos.y = _autoMovingEndY;
				_isAutoMoving = false;
			}
			else
			{
				_tmpCameraPos.y = MathDatas.easeInOut(Time.time - _timeAutoMovingStart, _autoMovingStartY, _autoMovingEndY - _autoMovingStartY, 1f, _timeAutoMoving);
			}

			CameraManager.instance.gameObject.transform.localPosition = _tmpCameraPos;
		}
		
		// 캐릭터 선택 갱신
		_tmpIndex = Mathf.RoundToInt((-CameraManager.instance.gameObject.transform.localPosition.y - 51f) / (2f * this.gameObject.transform.localScale.y));

		// The index comes from camera height: with scale 1, camera y -61 gives round((61 - 51) /
		// 2) = 5. The selection work below runs only when this index changes.
		if (_tmpIndex != _selectedCharIndex)
		{
			// 기존 선택 캐릭 비활성화
			if (_selectedCharIndex > -1 && _selectedCharIndex < towerCells.Count)
			{
				towerCells[_selectedCharIndex].UnSelect();
			}

			_selectedCharIndex = _tmpIndex;

			// -1 means nothing is selected, and GetSelectedCharViewPoint returns zero in that
			// case.
			if (_selectedCharIndex <= -1)
			{
				_selectedCharIndex = -1;
			}
			else
			{
				UIGamePlay.instance.RefreshSelectedHero(_selectedCharIndex);

				towerCells[_selectedCharIndex].Select();
			}
		}
	}

	/// <summary>
	/// 선택된 캐릭터 인덱스 가져오기
	/// </summary>
	public int GetSelectedCharIndex ()
	{
		return _selectedCharIndex;
	}

	/// <summary>
	/// 선택된 캐릭터 화면상의 포지션 받아오기
	/// </summary>
	public Vector3 GetSelectedCharViewPoint()
	{
		if (_selectedCharIndex > -1)
		{
			return CameraManager.instance.mainStageCamera.WorldToViewportPoint(towerCells[_selectedCharIndex].gameObject.transform.position);
		}
		else
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// 다음 캐릭터 선택
	/// </summary>
	public void SelectCharNext()
	{
		// Jumps 15 characters ahead, clamped to the last character.
		_tmpTargetIndex = _selectedCharIndex + 15;

		if (_tmpTargetIndex >= PlayerInfo.TOTAL_CHAR_NUM)
		{
			_tmpTargetIndex = PlayerInfo.TOTAL_CHAR_NUM - 1;
		}

		_tmpCameraPos = CameraManager.instance.gameObject.transform.localPosition;
		_autoMovingStartY = _tmpCameraPos.y;
		// The target camera y mirrors the selection formula: with scale 1 and target 20, y = -(20
		// * 2) - 50 = -90.
		_autoMovingEndY = -(_tmpTargetIndex * (2f*this.gameObject.transform.localScale.y)) - 50f;
		_isAutoMoving = true;
		_timeAutoMoving = 0.3f;
		_timeAutoMovingStart = Time.time;
	}

	/// <summary>
	/// 이전 캐릭터 선택
	/// </summary>
	public void SelectCharPrev()
	{
		_tmpTargetIndex = _selectedCharIndex - 15;
		
		if (_tmpTargetIndex < 0)
		{
			_tmpTargetIndex = 0;
		}
		
		_tmpCameraPos = CameraManager.instance.gameObject.transform.localPosition;
		_autoMovingStartY = _tmpCameraPos.y;
		_autoMovingEndY = -(_tmpTargetIndex * (2f*this.gameObject.transform.localScale.y)) - 50f;
		_isAutoMoving = true;
		_timeAutoMoving = 0.3f;
		_timeAutoMovingStart = Time.time;
	}
}
