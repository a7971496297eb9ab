/*
 * Holds one board tile's number, shows the party character chosen from that number and moves the
 * tile on a grid. SetValue with an effect is the immediate path: it refreshes the character, plays
 * an effect and sound, and, unless scoring is locked, reports score and grants experience.
 * SetValue with a delay and Remove with a delay only store a time that Update acts on once, then
 * mark done with -1.
 */
using UnityEngine;
using System.Collections;

public class Cell : MonoBehaviour {

	public enum EFFECT {
		NONE = -1,
		NORMAL,
		RESPAWN,
		UNLOCK
	}

	/// <summary>
	/// Static, so setting it stops score, experience and rising text for every cell at once while
	/// values still change.
	/// </summary>
	public static bool isScoreLock = false;

	private int _value;
	private int _valueReservation;
	private float _timeValueReservationSec;
	private float _timeRemoveReservationSec;
	
	private float _timeMoveStartSec;
	private bool _isMoving;
	
	private int _xIndex;
	private int _zIndex;
	private float _moveAngle;

	private Vector3 _startPosVec = new Vector3();
	private Vector3 _targetPosVec = new Vector3();
	private Vector3 _posVec = new Vector3();
	
	public Character character;
	public ParticleSystem[] effects;
	
	private CharacterData _charData;
	private int _charIndex;
	private int _slotIndex;

	private Vector3[] _positions = new Vector3[4];
	private int _tmpVal;
	private int _tmpScore;
	private int _gotExp;

	private float _tmpElapsedTime;
	
	// Use this for initialization
	void Start () {
		
		_positions[0] = new Vector3(-0.5f, 0f, 0.5f);
		_positions[1] = new Vector3(0.5f, 0f, 0.5f);
		_positions[2] = new Vector3(-0.5f, 0f, -0.5f);
		_positions[3] = new Vector3(0.5f, 0f, -0.5f);
	}

	public void Init() {
		gameObject.SetActive(false);
		HideAllCharacters();
	}
	
	private void HideAllCharacters() {
		character.Hide();
	}
	
	public int GetValue() {
		return _value;
	}
	
	/// <summary>
	/// Only schedules the change; Update applies it with the NORMAL effect on the first frame after
	/// the stored moment passes.
	/// </summary>
	public void SetValue(int val_p, float reservationSec_p) {
		_valueReservation = val_p;
		_timeValueReservationSec = Time.time + reservationSec_p;
	}
	
	public void SetValue(int val_p, EFFECT effectIndex_p) {
		
		_value = val_p;
		HideAllCharacters();
		RefreshCharacter();

		if(effectIndex_p != EFFECT.NONE) {
			// A slot whose character is not yet unlocked plays the unlock effect and sound in
			// place of the requested ones; this check runs before SetScoreAndCharacterUnlock
			// below.
			if(PlayerInfo.instance.IsUnlockedChar(_slotIndex) == false) {
				PlayEffect((int)EFFECT.UNLOCK);
				AudioManager.PlaySound(AudioManager.SOUND.NEWHERO);
			}
			else {
				PlayEffect((int)effectIndex_p);

				if(effectIndex_p == EFFECT.RESPAWN) {
					AudioManager.PlaySound(AudioManager.SOUND.SPAWN);
				}
				else {
					AudioManager.PlaySound(AudioManager.SOUND.NEXTHERO);
				}
			}
		}

		if(!isScoreLock) {
			// Score is the value times the score bonus at the party character's level, floored: a
			// value of 8 with a bonus of 1.5 gives 12.
			_tmpScore = Mathf.FloorToInt(_value * _charData.GetScoreBonus(PlayerInfo.instance.GetCharLevel(PlayerInfo.instance.GetPartyCharIndex(_slotIndex))));

			GamePlay.instance.SetScoreAndCharacterUnlock(_tmpScore, _slotIndex);

			if(CameraManager.instance.status == GameData.STATUS.GAMEPLAY) {
				StartCoroutine(UIProcess());
			}
			
			_gotExp = 0;
			
			// When GamePlay reports the move not undoable, _gotExp stays 0, which also keeps
			// UIProcess from showing experience text.
			if(GamePlay.instance.IsUndoable()) {
				_gotExp  = _charData.GetExp(PlayerInfo.instance.GetCharLevel(_charIndex));
				PlayerInfo.instance.AddExp(_gotExp);
			}

		}

	}

	IEnumerator UIProcess() {

		// The multiplier is appended to the rising text only when scoreBonusRate exceeds 1.
		yield return new WaitForSeconds(0.2f);

		if(_charData.scoreBonusRate > 1f) {
			UIGamePlay.instance.SetRisingText(gameObject.transform.position + Vector3.up, "+" + _value + " X" + _charData.scoreBonusRate, false);
		}
		else {
			UIGamePlay.instance.SetRisingText(gameObject.transform.position + Vector3.up, "+" + _value, false);
		}
		
		if(_gotExp > 0) {
			UIGamePlay.instance.RefreshExp();
			UIGamePlay.instance.SetRisingText(-253f, 450f, "[FFFF00]+" + _gotExp, false);
		}

		
	}
	
	public void RefreshCharacter() {

		_slotIndex = 0;

		// Slot is the power of two the value equals: 4 gives slot 1, 8 slot 2, 16 slot 3; values
		// of 2 or less, or values never matched, keep slot 0.
		if(_value > 2) {
			_tmpVal = 2;
			for(int i = 1; i < 100; i ++) {
				_tmpVal *= 2;
				if(_value == _tmpVal) {
					_slotIndex = i;
					break;
				}
			}
		}
		
		_charIndex = PlayerInfo.instance.GetPartyCharIndex(_slotIndex);
		
		character.Show(_charIndex);
		character.SetPos(0f, 0f);
		
		_charData = CharacterDatas.GetCharData(_charIndex);

		GamePlay.instance.SetMaxCharIndex(_slotIndex);
	}
	
	public void PlayEffect(int index_p) {
		// Stopping first makes a repeated request restart the particles; the index is an EFFECT
		// value, so NORMAL, RESPAWN and UNLOCK use elements 0, 1 and 2.
		effects[index_p].Stop();
		effects[index_p].Play();
	}
	
	public void View(int value_p, int xIndex_p, int zIndex_p) {
		gameObject.SetActive(true);
		MoveTo(xIndex_p, zIndex_p, true);
		SetValue(value_p, EFFECT.RESPAWN);
	}

	public void Remove(float reservationSec_p) {
		_timeRemoveReservationSec = Time.time + reservationSec_p;
	}

	public void Remove() {
		GamePlay.instance.RemoveCell(this);
	}
	
	public void MoveTo(int xIndex_p, int zIndex_p, bool isImmediately_p) {
		
		// A change in z overrides a change in x for the facing angle; when neither index changes,
		// the previous angle is kept.
		if(_xIndex < xIndex_p) {
			_moveAngle = 0;
		}
		else if(_xIndex > xIndex_p) {
			_moveAngle = 180;
		}
		
		if(_zIndex < zIndex_p) {
			_moveAngle = -90;
		}
		else if(_zIndex > zIndex_p) {
			_moveAngle = 90;
		}
		
		_xIndex = xIndex_p;
		_zIndex = zIndex_p;
		
		if(isImmediately_p) {
			_isMoving = false;
			
			// Grid to local position: x = -3 + 2 * xIndex and z = 3 - 2 * zIndex, so index (0, 0)
			// sits at (-3, 3) and (1, 2) at (-1, -1).
			_posVec.x = -3 + 2 * _xIndex;
			_posVec.z = 3 - 2 * _zIndex;
			
			gameObject.transform.localPosition = _posVec;
		}
		else {
			_startPosVec.x = gameObject.transform.localPosition.x;
			_startPosVec.z = gameObject.transform.localPosition.z;
			
			_targetPosVec.x = -3 + 2 * _xIndex;
			_targetPosVec.z = 3 - 2 * _zIndex;
			
			_timeMoveStartSec = Time.time;
			
			_isMoving = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_isMoving) {

			_tmpElapsedTime = Time.time - _timeMoveStartSec;
			if(_tmpElapsedTime >= 1.0f) {
				gameObject.transform.localPosition = _targetPosVec;
			}
			else {
				// The factor 3 makes the lerp reach the target after about 0.33 s; the angle is
				// pushed to the character only in this branch, and from 1 s on the position is
				// pinned to the target.
				_posVec.x = Mathf.Lerp(_startPosVec.x, _targetPosVec.x, _tmpElapsedTime * 3);
				_posVec.z = Mathf.Lerp(_startPosVec.z, _targetPosVec.z, _tmpElapsedTime * 3);
				
				gameObject.transform.localPosition = _posVec;
				
				SetAllCharactersAngle(_moveAngle);
				
			}
		}
		
		if(_timeValueReservationSec > 0) {
			if(Time.time > _timeValueReservationSec) {
				SetValue(_valueReservation, EFFECT.NORMAL);
				_timeValueReservationSec = -1;

			}
		}

		if(_timeRemoveReservationSec > 0) {
			if(Time.time > _timeRemoveReservationSec) {

				_timeRemoveReservationSec = -1;
				
				Remove();
			}
		}
	}

	void SetAllCharactersAngle(float angle_p) {
		character.SetMoveAngle(angle_p);
	}
	
	public bool IsThisIndex(int xIndex_p, int zIndex_p) {
		
		if(_xIndex == xIndex_p && _zIndex == zIndex_p) {
			return true;
		}
		
		return false;
	}
	
	public CharacterData GetCharData() {
		return _charData;
	}
	
	public int GetCharLevel() {
		
		return PlayerInfo.instance.GetCharLevel(_charIndex);
	}
}
