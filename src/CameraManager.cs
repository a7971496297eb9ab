/*
 * Moves the stage rig between the gameplay, heroes and monster states by blending its local
 * position, its yaw and the child main camera's pitch over a short timed transition. SetStatus
 * records the starting pose and chooses a target. Update then interpolates toward that target each
 * frame. When the time runs out it snaps to the target, calls EventFromEndCameraMoving and shows
 * the bottom panel again. In the monster state Update also sways the yaw back and forth, and
 * SetShareStudio separately switches studio objects and rebuilds the character models for studio
 * 1.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake; other scripts reach the manager through it.
	/// </summary>
	public static CameraManager instance;

	public GameData.STATUS status;

	public Camera mainStageCamera;
	public Camera unlockCamera;

	public Shaker shakerMainCamera;

	public GameObject[] shareStudios;
	public GameObject[] shareStudio1BackChars;
	/// <summary>
	/// Holds the models created by CharacterDatas.GetCharObject, one per slot. Start sizes it to
	/// match shareStudio1BackChars, so SetShareStudio needs Start to have run.
	/// </summary>
	public GameObject[] shareStudio1BackCharsLoaded;
	 
	bool _isCameraMoving;
	float _timeCameraMoving;

	/// <summary>
	/// Holds the gameplay yaw, 0 or 45 degrees depending on the map-angle setting, which SetStatus
	/// restores on return to GAMEPLAY.
	/// </summary>
	float _savedGamePlayCameraAngle = 0;

	Vector3 _targetPosVec = new Vector3();
	Vector3 _lastPosVec = new Vector3();
	Vector3 _posVec = new Vector3();
	Vector3 _targetRotVec = new Vector3();
	Vector3 _lastRotVec = new Vector3();
	Vector3 _rotVec = new Vector3();

	float _timeMoving;

	Vector3 _targetCameraRotVec = new Vector3();
	Vector3 _lastCameraRotVec = new Vector3();
	Vector3 _cameraRotVec = new Vector3();

	Vector3 _rotateVec = new Vector3 (0f, 1f, 0f);

	float _tmpLastCameraAngleForMonster = 0f;
	/// <summary>
	/// Sway speed is 4 degrees per second, and Update flips its sign to reverse direction.
	/// </summary>
	Vector3 _rotateForMonsterVec = new Vector3 (0f, 4f, 0f);

	Vector3 _positionVec = new Vector3 (1f, 0f, 0f);

	void Awake() {
		instance = this;
	}
	// Use this for initialization
	void Start () {
		_isCameraMoving = false;

		_targetRotVec.y = gameObject.transform.localEulerAngles.y;

		shareStudio1BackCharsLoaded = new GameObject[shareStudio1BackChars.Length];
		
		RefreshGameCameraRotate ();
		
		UIGamePlay.instance.HideBottomPanel ();
		UIGamePlay.instance.ShowBottomPanel ();
	}
	
	Vector3 _gameCameraRotVec = new Vector3();
	public void RefreshGameCameraRotate() {
		_gameCameraRotVec.x = 0f;
		_gameCameraRotVec.z = 0f;
		if( PlayerInfo.instance.IsMapAngleRotateOff() ) {
			_gameCameraRotVec.y = 0f;
		}
		else {
			_gameCameraRotVec.y = 45f;
		}
		gameObject.transform.localEulerAngles = _gameCameraRotVec;
	}

	public void SetStatus( GameData.STATUS status_p ) {
		// Asking for the current state again returns early, so no transition restarts and the
		// panel stays visible.
		if (status == status_p) {
			return;
		}
		
		UIGamePlay.instance.HideBottomPanel ();
		
		unlockCamera.enabled = false;
			
		// The saved angle is refreshed only when leaving gameplay.
		if( status == GameData.STATUS.GAMEPLAY ) {
			if (PlayerInfo.instance.IsMapAngleRotateOff ()) {
				_savedGamePlayCameraAngle = 0f;
			} else {
				_savedGamePlayCameraAngle = 45f;
			}
		}

		status = status_p;
		
		_isCameraMoving = true;
		_timeCameraMoving = Time.time;
		
		// Only these components are captured. The z parts of _posVec, _rotVec and _cameraRotVec
		// are never written, so every transition drives them to zero.
		_lastPosVec.x = gameObject.transform.localPosition.x;
		_lastPosVec.y = gameObject.transform.localPosition.y;
		_lastRotVec.y = gameObject.transform.localEulerAngles.y;
		// The pitch starts from the previous target rather than the camera's actual angle; the two
		// match once a transition has finished.
		_lastCameraRotVec.x = _targetCameraRotVec.x;
		
		switch( status ) {
		case GameData.STATUS.GAMEPLAY:
			_targetPosVec.x = 0f;
			_targetPosVec.y = 1f;
			_targetRotVec.y = _savedGamePlayCameraAngle;

			_targetCameraRotVec.x = 0f;
			break;
		case GameData.STATUS.HEROES:
			// Heroes is activated before the move so it is visible during it.
			// EventFromEndCameraMoving hides it again for GAMEPLAY and MONSTER.
			Heroes.instance.gameObject.SetActive(true);
			_targetPosVec.x = 0f;
			_targetPosVec.y = -50f;
			_targetRotVec.y = 0f;

			_targetCameraRotVec.x = -35f;
			break;
		case GameData.STATUS.MONSTER:
			_targetPosVec.x = 35f;
			_targetPosVec.y = -8f;
			_targetRotVec.y = 0f;

			_targetCameraRotVec.x = -35f;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The sway pauses while the screenshot panel is active.
		if( status == GameData.STATUS.MONSTER && UIMonsterBook.instance.pnlScreenShot.activeInHierarchy == false) {
			_tmpLastCameraAngleForMonster = gameObject.transform.localEulerAngles.y;
			gameObject.transform.Rotate(_rotateForMonsterVec * Time.deltaTime);
			
			// localEulerAngles.y wraps into 0 to 360, so a sway of ±30 degrees appears as 30 and
			// 330. Crossing upward past 30 makes the speed negative, and crossing downward past
			// 330 (that is, -30) makes it positive.
			if( gameObject.transform.localEulerAngles.y >= 30f && _tmpLastCameraAngleForMonster < 30f ) {
				_rotateForMonsterVec.y = -Mathf.Abs(_rotateForMonsterVec.y);
			}
			else if( gameObject.transform.localEulerAngles.y <= 330f && _tmpLastCameraAngleForMonster > 330f ) {
				_rotateForMonsterVec.y = Mathf.Abs(_rotateForMonsterVec.y);
			}
		}
		
		
		if( _isCameraMoving ) {
			_timeMoving = Time.time - _timeCameraMoving;
			
			// The blend factor is elapsed time × 1.5, which reaches 1 at about 0.67 s; for
			// example, at 0.5 s it is 0.75. Lerp clamps it, so the rig holds the target until the
			// snap at 0.75 s.
			if( _timeMoving < 0.75f ) {
				
				_posVec.x = Mathf.Lerp(_lastPosVec.x, _targetPosVec.x, _timeMoving*1.5f);
				_posVec.y = Mathf.Lerp(_lastPosVec.y, _targetPosVec.y, _timeMoving*1.5f);
				
				// LerpAngle takes the shorter turn, so going from 350 to 0 turns 10 degrees, not
				// 350.
				_rotVec.y = Mathf.LerpAngle(_lastRotVec.y, _targetRotVec.y, _timeMoving*1.5f);
				
				_cameraRotVec.x = Mathf.Lerp(_lastCameraRotVec.x, _targetCameraRotVec.x, _timeMoving*1.5f);
				
				gameObject.transform.localPosition = _posVec;
				gameObject.transform.localEulerAngles = _rotVec;
				mainStageCamera.gameObject.transform.localEulerAngles = _cameraRotVec;
			}
			else {
				_isCameraMoving = false;
				gameObject.transform.localPosition = _targetPosVec;
				gameObject.transform.localEulerAngles = _targetRotVec;
				mainStageCamera.gameObject.transform.localEulerAngles = _targetCameraRotVec;
				
				EventFromEndCameraMoving();
				
				UIGamePlay.instance.ShowBottomPanel ();
			}
		}
	}
	
	void EventFromEndCameraMoving() {
		GamePlay.instance.title.SetActive(false);
		
		switch( status ) {
		case GameData.STATUS.GAMEPLAY:
			Heroes.instance.gameObject.SetActive (false);
			break;
		case GameData.STATUS.HEROES:
			break;
		case GameData.STATUS.MONSTER:
			Heroes.instance.gameObject.SetActive (false);
			break;
		}
	}
	
	
	/// <summary>
	/// Activates only shareStudios[index_p]; an index outside the array hides them all.
	/// </summary>
	public void SetShareStudio( int index_p ) {
		for( int i = 0; i < shareStudios.Length; i++ ) {
			if( i == index_p ) {
				shareStudios[i].SetActive(true);
			}
			else {
				shareStudios[i].SetActive(false);
			}
		}
		
		// Every slot is hidden and every loaded model destroyed before any rebuild, so switching
		// studios leaves no models behind.
		for( int i = 0; i < shareStudio1BackChars.Length; i++ ) {
			shareStudio1BackChars[i].SetActive(false);
			
			if( shareStudio1BackCharsLoaded[i] != null ) {
				Destroy(shareStudio1BackCharsLoaded[i]);
				shareStudio1BackCharsLoaded[i] = null;
			}
		}
		
		switch( index_p ) {
		case 1:
			for( int i = 0; i < shareStudio1BackChars.Length; i++ ) {
				// For studio 1, slot i appears only if character i is unlocked. Its model comes
				// from party character index i.
				if( PlayerInfo.instance.IsUnlockedChar(i) ) {
					shareStudio1BackChars[i].SetActive(true);
					if( shareStudio1BackCharsLoaded[i] == null ) {
						shareStudio1BackCharsLoaded[i] = CharacterDatas.GetCharObject(shareStudio1BackChars[i], PlayerInfo.instance.GetPartyCharIndex( i ) );
					}
				}
			}
			break;
		}
	}
}
