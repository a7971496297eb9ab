using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterEncounter : MonoBehaviour
{
	/// <summary>
	/// 캐릭터 드롭 간격
	/// </summary>
	const float CHAR_DROP_INTERVAL = 0.2f;

	/// <summary>
	/// 광고 보고 스킬 사용시간
	/// </summary>
	const float AD_SKILL_SEC = 100f;

	/// <summary>
	/// 싱글톤 선언
	/// </summary>
	public static MonsterEncounter instance;
	
	/// <summary>
	/// 몬스터
	/// </summary>
	public Monster monster;

	/// <summary>
	/// 캐릭터 드랍기 타겟
	/// </summary>
	public DropCharacter charBase;

	/// <summary>
	/// 몬스터 피격 이펙트
	/// </summary>
	public ParticleSystem[] effects;
	
	/// <summary>
	/// 몬스터 캐릭터 충돌 말뚝
	/// </summary>
	public Bouncer[] woodBouncers;
	
	/// <summary>
	/// 몬스터 최후일격 이펙트
	/// </summary>
	public ParticleSystem[] effLastAttacks;

	/// <summary>
	/// 캐릭터 리스트
	/// </summary>
	public List<DropCharacter> chars = new List<DropCharacter>();
	
	/// <summary>
	/// 캐릭터 히트 히스토리
	/// </summary>
	public List<GameData.CLASS> charHitClassHistory = new List<GameData.CLASS>();

	/// <summary>
	/// 스킬 이펙트
	/// </summary>
	public ParticleSystem[] effSkills;

	public int hitCount = 0;
	
	public bool isRewardAd = false;
	
	/// <summary>
	/// 초기화 완료 여부
	/// </summary>
	bool _isInited = false;
	
	/// <summary>
	/// 몬스터 인덱스
	/// </summary>
	int _monsterIndex = 0;
	
	/// <summary>
	/// 현재 파티원 슬롯 인덱스
	/// </summary>
	int _nowPartySlotIndex = 0;

	/// <summary>
	/// 다음 캐릭터 드랍 시간
	/// </summary>
	float _timeNextCharDrop = 0f;
	
	/// <summary>
	/// 최후일격 중
	/// </summary>
	bool _isLastAttacking = false;

	/// <summary>
	/// 몬스터 생성에 쓸 시간
	/// </summary>
	float _timeMonsterAppear = 0f;

	/// <summary>
	/// 몬스터 생성 시간 시작 포인트
	/// </summary>
	float _timeMonsterAppearStart = 0f;

	/// <summary>
	/// 임시로 값을 담아둘 곳
	/// </summary>
	int _tmpIndex;

	/// <summary>
	/// 임시 드랍 캐릭터
	/// </summary>
	DropCharacter _tmpDropChar;

	/// <summary>
	/// 캐릭터 체크 반복 가능여부 확인용
	/// </summary>
	int _checkedNum;

	/// <summary>
	/// 콤보 스케일
	/// </summary>
	int _comboScale;

	/// <summary>
	/// These vectors are reused and only y is changed, so x and z stay at 0 and 1.
	/// </summary>
	Vector3 _monsterPosVec = new Vector3(0f, 0f, 0f);
	Vector3 _monsterScaleVec = new Vector3(1f, 1f, 1f);
	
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
		_isInited = false;
		charBase.gameObject.SetActive(false);

		StartCoroutine(InitProcess());
	}

	IEnumerator InitProcess()
	{
		// Waits at least one frame, then waits until player data is ready, before Init.
		yield return null;

		while (PlayerInfo.instance.IsInited() == false)
		{
			yield return null;
		}

		Init();
	}

	void Init()
	{
		// 첫 몬스터 출력
		monster.SetMonster((int)PlayerInfo.instance.encounterMonsterIndex);
		
		// 파티원 드랍 캐릭터 생성
		while (chars.Count < PlayerInfo.instance.partyCharacters.Count)
		{
			// There is one drop character per party slot. Existing ones are kept and only the
			// shortfall is created.
			_tmpDropChar = Instantiate(charBase) as DropCharacter;
			
			_tmpDropChar.gameObject.transform.parent = charBase.transform.parent;
			
			_tmpDropChar.SetChar(PlayerInfo.instance.GetPartyCharIndex(chars.Count), chars.Count);
			
			this.chars.Add(_tmpDropChar);
		}

		// Update does nothing until this is set.
		_isInited = true;
	}
	
	/// <summary>
	/// 업데이트
	/// </summary>
	void Update ()
	{
		if (_isInited == true)
		{		
			// Drops pause during the last attack and otherwise happen at most once per
			// CHAR_DROP_INTERVAL.
			if (IsLastAttacking() == false && Time.time > _timeNextCharDrop)
			{
				_timeNextCharDrop = Time.time + CHAR_DROP_INTERVAL;
				
				DropCharacter();
			}

			// 광스 스킬 중일 때 그 시간이 지났으면 종료
			if (effSkills[13].isPlaying && !IsAdSkill())
			{
				// The ad skill effect is stopped once its time window has passed.
				effSkills[13].Stop();
			}
		}
	}

	public void AddCharClassHistory(GameData.CLASS class_p)
	{
		// 히스토리 배열이 이미 꽉 차있는 경우
		if (charHitClassHistory.Count >= 3)
		{
			// Only the three most recent classes are kept, oldest at index 0.
			charHitClassHistory.RemoveAt(0);
		}
		
		charHitClassHistory.Add(class_p);
	}

	/// <summary>
	/// 몬스터 데미지 주기 and 보상
	/// </summary>
	/// <param name="damage_p">공격력</param>
	public void MonsterDamage(int damage_p)
	{
		if (IsLastAttacking() == false)
		{
			monster.Damage();
			PlayerInfo.instance.DamageMonster(damage_p);
			
			UIGamePlay.instance.RefreshMonsterLastAttack();
		}
	}

	/// <summary>
	/// 스킬공격
	/// </summary>
	/// <param name="damage_p">데미지</param>
	public void MonsterDamageBySkill(int damage_p)
	{
		if (IsLastAttacking() == false)
		{
			// Damage is doubled when Random.Range(0, 99), which yields 0 to 98, is below 5, or
			// while the ad skill is active. The doubled value is both applied and shown.
			monster.Damage();

			// 치명타이거나 광스 스킬인 경우...
			if (Random.Range(0, 99) < 5
				|| IsAdSkill() == true)
			{
				// 추가 데미지 적용(2배)
				damage_p *= 2;
			}
			
			// 몬스터의 체력 담당에 데미지 주기
			PlayerInfo.instance.DamageMonster(damage_p);
			// 최후일격 체력 표시바 갱신
			UIGamePlay.instance.RefreshMonsterLastAttack();

			// 스킬 피격 이펙트
			UIGamePlay.instance.monsterHitEff_Skill.Stop();
			// Calling Stop before Play restarts the effect even if it is still playing.
			UIGamePlay.instance.monsterHitEff_Skill.Play();

			// 데미지 표시
			UIGamePlay.instance.SetRisingText(0f, 0f, "[FF3300]-" + damage_p.ToString(), true);
		}
	}

	/// <summary>
	/// 몬스터 데미지 이펙트
	/// </summary>
	/// <param name="pos_p">위치</param>
	/// <param name="skill_p">스킬구분</param>
	public void MonsterDamageEffect(Vector3 pos_p, int skill_p)
	{
		// Indices outside effects are ignored. The effect height is fixed at 0.8 above the monster
		// body.
		if (skill_p > -1 && skill_p < effects.Length)
		{
			pos_p.y = 0.8f + monster.physicsBody.transform.localPosition.y;
			
			effects[skill_p].gameObject.transform.localPosition = pos_p;
			
			effects[skill_p].Stop();
			effects[skill_p].Play();
		}
	}
	
	/// <summary>
	/// 최후일격!
	/// </summary>
	public void LastAttack()
	{
		// 최후일격 중 몬스터 체력이 0 이하인 경우
		if (PlayerInfo.instance.GetMonsterHealth() <= 0)
		{
			// 최후일격 중
			_isLastAttacking = true;
			
			// 버튼 끄기
			UIGamePlay.instance.btnMonsterLastAttack.gameObject.SetActive(false);
			
			// 시작
			StartCoroutine(LastAttackProcess());
		}
	}
	
	/// <summary>
	/// 다음 몬스터 생성
	/// </summary>
	void NextMonster()
	{
		// Clearing the flag resumes character drops and monster damage.
		_isLastAttacking = false;
		
		PlayerInfo.instance.NextMonster();
		monster.SetMonster((int)PlayerInfo.instance.encounterMonsterIndex);
		
		UIGamePlay.instance.RefreshLevel();
	}
	
	/// <summary>
	/// 캐릭터 드랍
	/// </summary>
	void DropCharacter()
	{
		// A slot that is not ready or not unlocked is retried at the next interval, because the
		// slot index only advances after a drop. The character is set again from the party first,
		// so the drop uses the current party member.
		_tmpDropChar = chars[_nowPartySlotIndex];
		// 대기상태(drop 가능 상태)이고, 추가된 캐릭터(unlock 된 캐릭터)인 경우
		if (_tmpDropChar.isReady == true && PlayerInfo.instance.IsUnlockedChar(_tmpDropChar.GetCharIndex()))
		{
			_tmpDropChar.SetChar(PlayerInfo.instance.GetPartyCharIndex(_nowPartySlotIndex), _nowPartySlotIndex);
			_tmpDropChar.Drop();
			
			NextChar();
		}
	}
	
	/// <summary>
	/// 다음 슬롯의 캐릭터 인지
	/// </summary>
	void NextChar()
	{
		// 체킹 카운트 초기화
		_checkedNum = 0;
		
		// Moves at least one slot, wrapping to 0 past the last party slot, and stops on the first
		// unlocked character. After 60 checks it gives up, leaving the index where it ended.
		do
		{
			_checkedNum++;
			
			_nowPartySlotIndex++;
			// 다음 드랍할 슬롯이 범위를 벗어나면 슬롯 0번으로 초기화
			if (_nowPartySlotIndex >= PlayerInfo.instance.partyCharacters.Count)
			{
				_nowPartySlotIndex = 0;
			}
			// 언락 캐릭터 찾았는지 체킹
			if (PlayerInfo.instance.IsUnlockedChar(PlayerInfo.instance.GetPartyCharIndex(_nowPartySlotIndex)))
			{
				// 찾으면 종료
				return;
			}
		} while (_checkedNum < 60);
	}

	/// <summary>
	/// 최후일격 중인지?
	/// </summary>
	/// <returns><c>true</c> if _is last attacking this instance; otherwise, <c>false</c>.</returns>
	public bool IsLastAttacking()
	{
		return _isLastAttacking;
	}

	/// <summary>
	/// 콤보 스코어 계산
	/// </summary>
	/// <param name="comboBase_p">콤보쌓을 클래스 순서</param>
	/// <param name="levelData_p">현재 레벨별 콤보 단계</param>
	public int GetComboScale(GameData.CLASS[] comboBase_p, int levelData_p)
	{
		// Starts at 1 and adds 1 for each match. The newest history entry is compared to
		// comboBase_p[0], the one before it to [1], and so on, for at most levelData_p + 1
		// entries. Example: history A, B, C (C newest), comboBase C, B, X and level 2 gives 3.
		// comboBase_p needs at least that many entries.
		_comboScale = 1;
		
		// 순서는 가장 최근 스킬(히스토리)이 0, 1, 2 임
		for (int i=0, j=charHitClassHistory.Count-1; i<=levelData_p && j>=0; i++, j--)
		{
			// <가장최근스킬, 그 이전 스킬, 그 이전 스킬> 순으로 체크
			if (comboBase_p[i] == charHitClassHistory[j])
			{
				_comboScale++;
			}
		}
		
		return _comboScale;
	}
	
	/// <summary>
	/// 전투 시 전장 임팩트 효과
	/// </summary>
	void Impact()
	{
		// 전장 흔드는 효과
		CameraManager.instance.shakerMainCamera.StartShakeY(0.2f, 0.7f);
		
		// 몬스터 캐릭터 충돌 말뚝 튀기기
		for (int i=0; i<woodBouncers.Length; i++)
		{
			woodBouncers[i].StartBounce();
		}
	}

	/// <summary>
	/// 광스 광고 클리어 상태 체크
	/// </summary>
	public bool IsAdSkill()
	{
		// True up to and including the end time set by SetAdSkill, which is now + 100 s.
		return Time.time <= PlayerInfo.instance.timeEndAdSkill;
	}

	/// <summary>
	/// 광스 광고 기능
	/// </summary>
	public void RewardAD()
	{
		if (isRewardAd == true)
		{
			isRewardAd = false;

			SetAdSkill();

			effSkills[13].Stop();
			effSkills[13].Play();
		}
	}

	/// <summary>
	/// 광스 시간 설정
	/// </summary>
	public void SetAdSkill()
	{
		PlayerInfo.instance.timeEndAdSkill = Time.time + AD_SKILL_SEC;
	}

	/// <summary>
	/// 스킬 사용 시작
	/// </summary>
	/// <param name="skillIndex_p">스킬인덱스</param>
	public void SkillStart(int skillIndex_p)
	{
		// 광고 스킬인 경우
		if (skillIndex_p == 5)
		{
			// Index 5 only arms the reward. RewardAD consumes it once and starts the timed skill.
			isRewardAd = true;
		}
		else
		{
			// 중복 스킬 사용 방지
			StopCoroutine("SkillProcess" + skillIndex_p);
			
			// Coroutines are started by name, so only SkillProcess0 to SkillProcess4 can run.
			// Stopping by the same name first restarts a skill instead of running two copies.
			StartCoroutine("SkillProcess" + skillIndex_p);
		}
	}

	/// <summary>
	/// Order: last-attack effects 0.2 s apart, shrink to zero height, switch to the next monster,
	/// drop it in, impact, squash back to full height, then after 0.5 s grant one stone.
	/// </summary>
	IEnumerator LastAttackProcess()
	{
		// 스킬 이펙트
		int i = 0;

		while (i < effLastAttacks.Length)
		{
			effLastAttacks[i].Stop();
			effLastAttacks[i].Play();

			// 효과음
			AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);

			// 이펙트 지연
			yield return new WaitForSeconds(0.2f);
			
			i++;
		}
		
		// 몬스터 사라지기 y축
		_monsterScaleVec.y = 1f;
		monster.gameObject.transform.localScale = _monsterScaleVec;
		
		_timeMonsterAppear = 0.2f;
		_timeMonsterAppearStart = Time.time;
		
		while (Time.time < _timeMonsterAppearStart + _timeMonsterAppear)
		{
			yield return null;
			
			// Height eases from 1 down by 1, reaching 0 at the end.
			_monsterScaleVec.y = MathDatas.easeIn(Time.time - _timeMonsterAppearStart, 1f, -1f, 3f, _timeMonsterAppear);
			monster.gameObject.transform.localScale = _monsterScaleVec;
		}
		
		// 몬스터 완전히 사라짐
		_monsterScaleVec.y = 0;
		monster.gameObject.transform.localScale = _monsterScaleVec;
		
		// 다음 몬스터 적용
		NextMonster();
		
		// 등장
		_monsterScaleVec.y = 0.8f;
		monster.gameObject.transform.localScale = _monsterScaleVec;
		
		_timeMonsterAppear = 0.7f;
		_timeMonsterAppearStart = Time.time;
		
		while (Time.time < _timeMonsterAppearStart + _timeMonsterAppear)
		{
			_monsterPosVec.y = MathDatas.easeIn(Time.time - _timeMonsterAppearStart, 10f, -9.78f, 2f, _timeMonsterAppear);
			monster.gameObject.transform.localPosition = _monsterPosVec;
			
			yield return null;
		}
		
		// Snap to the drop's end point: 10 + (-9.78) = 0.22.
		_monsterPosVec.y = 0.22f;
		monster.gameObject.transform.localPosition = _monsterPosVec;
		
		// 충돌 연출
		Impact();

		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);
		
		// 고무 찌그러지는 효과
		_timeMonsterAppear = 0.3f;
		_timeMonsterAppearStart = Time.time;
		
		while (Time.time < _timeMonsterAppearStart + _timeMonsterAppear)
		{
			// Height eases from 0.7 up by 0.3, back to 1.
			_monsterScaleVec.y = MathDatas.easeOut(Time.time - _timeMonsterAppearStart, 0.7f, 0.3f, 2f, _timeMonsterAppear);
			monster.gameObject.transform.localScale = _monsterScaleVec;
			
			yield return null;
		}

		// 원래 크기로 복귀
		_monsterScaleVec.y = 1;
		monster.gameObject.transform.localScale = _monsterScaleVec;

		yield return new WaitForSeconds(0.5f);

		// 딩 보상
		PlayerInfo.instance.AddStone(1);
		UIPopupBox.instance.Open("STONE", 1);
	}
	
	IEnumerator SkillProcess0()
	{
		effSkills[0].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);
		
		// 전장 흔들기(간격, 강도)
		CameraManager.instance.shakerMainCamera.StartShakeY(0.05f, 0.3f);
		
		// 몬스더 데미지 줌
		MonsterDamageBySkill(10);
		
		yield return new WaitForSeconds(0.3f);
		
		effSkills[1].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.1f, 0.5f);
		
		MonsterDamageBySkill(40);
		
		yield return new WaitForSeconds(0.3f);
		
		effSkills[2].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.2f, 0.7f);
		
		MonsterDamageBySkill(50);
		
		yield return new WaitForSeconds(0.3f);
	}
	
	IEnumerator SkillProcess1()
	{
		effSkills[5].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_LIGHT);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.05f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		// 스킬 데미지
		MonsterDamageBySkill(150);
		
		effSkills[6].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_LIGHT);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.05f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(200);
		
		effSkills[7].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_LIGHT);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.05f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_LIGHT);
		
		MonsterDamageBySkill(350);
	}
	
	IEnumerator SkillProcess2()
	{
		effSkills[4].Play();
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EXPLOSION);
		
		// 전장 흔드는 효과
		CameraManager.instance.shakerMainCamera.StartShakeY(0.1f, 0.5f);
		
		yield return new WaitForSeconds(0.2f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE2);
		
		MonsterDamageBySkill(2500);
	}
	
	IEnumerator SkillProcess3()
	{
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_WIND);
		
		effSkills[3].Play();
		
		yield return new WaitForSeconds(0.5f);
		
		int i = 0;
		
		// 17회 연속 타격
		while(i < 17)
		{
			AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE1);
			
			// 17 hits of 350 each, one every 0.2 s. Each hit can be doubled separately on a roll
			// or during the ad skill.
			MonsterDamageBySkill(350);
			
			yield return new WaitForSeconds(0.2f);
			
			i++;
		}
	}
	
	IEnumerator SkillProcess4()
	{
		effSkills[8].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EARTH);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.1f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(4000);
		
		effSkills[9].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EARTH);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.1f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(4000);
		
		yield return new WaitForSeconds(0.1f);
		
		effSkills[10].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EARTH);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.15f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(4000);
		
		effSkills[11].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EARTH);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.15f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(4000);
		
		effSkills[12].Play();
		
		yield return new WaitForSeconds(0.1f);
		
		// 효과음
		AudioManager.PlaySound(AudioManager.SOUND.MAGIC_EARTH);
		
		CameraManager.instance.shakerMainCamera.StartShakeY(0.15f, 0.3f);
		
		yield return new WaitForSeconds(0.1f);
		
		MonsterDamageBySkill(4000);
	}
}
