/*
 * Drives one falling party character that hits a monster. Drop resets it and launches it from
 * above, the first collision after each drop computes and applies damage, and Update marks it
 * ready again once it has fallen below y = -3. SetChar swaps the displayed model only when the
 * character index changes. Damage is the character's level-based base damage, multiplied during a
 * skill, possibly again by a critical roll, and finally by the monster's combo scale.
 */
using UnityEngine;

public class DropCharacter : MonoBehaviour {
	/// <summary>
	/// -1 means no character is loaded yet, so the first SetChar call always loads a model.
	/// </summary>
	private int _charIndex = -1;
	public bool isReady = true;
	private bool _isDamageUsed;
	private Vector3 _startPosVec = new Vector3(0f,10f,0f);

	private GameObject _loadedChar;
	public GameObject modelBody;
	private CharacterData charData;
	private int _partySlotIndex;

	private float charDamage;
	private int _comboScale;
	private string _comboScaleStr;
	private bool _isBigRisingText = false;
	
	void Start() {

	}

	void Update() {
		if(!isReady) {
			if(gameObject.transform.localPosition.y < -3f) {
				isReady = true;
			}
		}
	}

	
	public int GetCharIndex() {
		return _charIndex;
	}

	public void SetChar(int charIndex_p, int partySlotIndex_p) {
		if(_charIndex != charIndex_p) {
			if(_loadedChar != null) {
				Destroy(_loadedChar.gameObject);
				_loadedChar = null;
			}
			
			_charIndex = charIndex_p;
			_loadedChar = CharacterDatas.GetCharObject(this.modelBody,charIndex_p);
			_loadedChar.transform.localPosition = CharacterDatas.GetCharCenterPos(charIndex_p);
			charData = CharacterDatas.GetCharData(_charIndex);
			_partySlotIndex = partySlotIndex_p;
		}
	}
	
	public void Drop() {
		// isReady stays false until Update sees the body below y = -3, and _isDamageUsed is
		// cleared so the next collision counts.
		isReady = false;
		_isDamageUsed = false;
		
		if(!gameObject.activeSelf){
			gameObject.SetActive(true);
		}

		gameObject.transform.localEulerAngles = Vector3.zero;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.AddTorque(0f, 0f, Random.Range(-1000f, 1000f ));

		// Only x and z are randomized within ±0.2; y stays at 10, the fixed drop height.
		_startPosVec.x = Random.Range(-0.2f,0.2f);
		_startPosVec.z = Random.Range(-0.2f,0.2f);
		gameObject.transform.localPosition = _startPosVec;
	}


	void OnCollisionEnter (Collision col_p) {
		// Only the first contact after each drop deals damage, and later bounces are ignored until
		// Drop runs again.
		if(!_isDamageUsed) {
			_isDamageUsed = true;
			_isBigRisingText = false;
			charDamage = charData.GetDamage(PlayerInfo.instance.GetCharLevel(_charIndex));
			if(MonsterEncounter.instance.IsAdSkill()) { // 스킬 발동시 데미지 범위 증가
				// Random.Range with int arguments excludes the maximum, so the multiplier is 2 to
				// 5.
				charDamage = charDamage * Random.Range(2,6);
				_isBigRisingText = true;
				if(CameraManager.instance.status == GameData.STATUS.MONSTER) {
					AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE1); // 몬스타 피해 효과음 (뻑)
				}
			}
			else {
				if(CameraManager.instance.status == GameData.STATUS.MONSTER) {
					AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE0); // 몬스타 피해 효과음 (급소는 아님 - 탁)
				}
			}
			_comboScale = MonsterEncounter.instance.GetComboScale(charData.combo,PlayerInfo.instance.GetCharLevel(_charIndex)); // 몬스터 연격기 배율
			if(_comboScale > 1) {
				_comboScaleStr = " X" + _comboScale.ToString();
			}
			else {
				_comboScaleStr = string.Empty;
			}

			MonsterEncounter.instance.MonsterDamageEffect(gameObject.transform.localPosition,CharacterDatas.GetCharSkillNum(_charIndex));
			// The roll is 0 to 99 inclusive, so with a critical value of 10 the check passes on 11
			// of the 100 possible rolls.
			if(Random.Range(0,100) <= charData.GetCritical(PlayerInfo.instance.GetCharLevel(_charIndex))) { // 급소(치명타) 공격 (충돌시점의 캐릭터별 레벨별 급소확률)
				charDamage = charDamage * Random.Range(2,6);
				// The cast applies to charDamage before the multiply, so damage 12.7 with combo 3
				// applies 36, while the rising text shows the unscaled damage plus the " X3"
				// suffix.
				MonsterEncounter.instance.MonsterDamage((int)charDamage * _comboScale);
				UIGamePlay.instance.SetRisingText(gameObject.transform.position,"[990000]-" + charDamage.ToString() + _comboScaleStr,true);
			}
			else { // 그냥 평타
				MonsterEncounter.instance.MonsterDamage((int)charDamage * _comboScale);
				UIGamePlay.instance.SetRisingText(gameObject.transform.position,"[FF0000]-" + charDamage.ToString() + _comboScaleStr, _isBigRisingText);
			}
			if(CameraManager.instance.status == GameData.STATUS.MONSTER) {
				UIGamePlay.instance.RefreshCharHitClassHistory(charData, _partySlotIndex);
			}
			MonsterEncounter.instance.AddCharClassHistory(charData.charClass);
			MonsterEncounter.instance.hitCount++;
		}

	}


}
