/*
 * Keeps the player's persistent progress for a Unity game: currency, score, experience and level,
 * which of 60 heroes are unlocked and their levels, a 17-slot party, the current monster and its
 * damage, and several real-time cooldowns. Start loads every value from ObscuredPrefs into the
 * fields and seeds missing keys; after that, each mutator changes a field and writes it back at
 * once. The cooldowns store an absolute DateTime tick deadline (10,000,000 ticks per second) and
 * compare it with the current time. Other scripts reach the single live component through the
 * static instance and can poll IsInited until loading is done.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerInfo : MonoBehaviour
{
	public const int TOTAL_CHAR_NUM = 60;
	public const string PREF_CHAR = "CHAR";
	public const int RANDOM_UNLOCK_MIN_INDEX = 17;
	public const int RANDOM_UNLOCK_MAX_INDEX = 59;
	public const int RANDOM_UNLOCK_MAX_INDEX0 = 44;
	public const int RANDOM_UNLOCK_LIMIT_LEVEL0 = 20;

	public const int CHAR_LEVEL_MAX = 3;

	public const int GIFT_SEC = 4 * 60 * 60;

	public const int AD_SEC = 60;
	public const int AD_SEC_SHOWED = 5 * 60;
	public const int AD_SEC_END = 2 * 60 * 60;

	public const int SALE_SEC = 6 * 60 * 60;
	public const int SALE_SEC_END = 1 * 60 * 60;
	public const int SALE_SEC_SHOWED = 18 * 60 * 60;

	/// <summary>
	/// Set in Awake, so it is available before any Start runs, but its lists stay null until this
	/// component's own Start has run.
	/// </summary>
	public static PlayerInfo instance;
	private bool _isInited = false;

	public ObscuredBool isFirstPlay = true;

	public ObscuredInt score = 0;
	public ObscuredInt best = 0;

	public ObscuredInt exp = 0;
	/// <summary>
	/// Experience cap per level, indexed by level; GetMaxExp reads it.
	/// </summary>
	private List<int> _maxExp = new List<int> ();

	public ObscuredInt level = 0;
	public ObscuredInt stone = 0;

	public List <ObscuredBool> characters;
	public List <ObscuredInt> characterLevels;
	public List <ObscuredInt> partyCharacters;
	public ObscuredInt encounterMonsterIndex;
	public ObscuredLong encounterMonsterDamage;
	private Dictionary<string,string> _storeDisplayPrices;

	private int _unlockedCharNum = 0;
	private int _newCharNum = 0;

	public ObscuredFloat viewSecAd;
	public ObscuredFloat viewSecSpecialOrder;
	public ObscuredFloat timeEndAdSkill;

	/// <summary>
	/// Skill index to the hero that must be unlocked before IsUnlockedSkill reports that skill as
	/// available.
	/// </summary>
	private int[] _skillNeedCharIndexs = {
		20, //GAMEDATA.SKILL.MONEY
		33, //GAMEDATA.SKILL.SCORE
		51, //GAMEDATA.SKILL.ADVENTURE
		10, //GAMEDATA.SKILL.CRI
		11, //GAMEDATA.SKILL.EXP
		0 //GAMEDATA.SKILL.CLEAR
	};

	/// <summary>
	/// Cooldown length in seconds per skill index, in the same order as _skillNeedCharIndexs.
	/// </summary>
	private int[] _skillTotalSecs = {
		2*60, //GAMEDATA.SKILL.MONEY
		10 * 60, //GAMEDATA.SKILL.SCORE
		30 * 60, //GAMEDATA.SKILL.ADVENTURE
		60 * 60, //GAMEDATA.SKILL.CRI
		3 * 60 * 60, //GAMEDATA.SKILL.EXP
		10 * 60 //GAMEDATA.SKILL.CLEAR
	};

	private ObscuredLong _tmpMonsterHealth;
	private float _tmpMonsterHealthValue;
	
	private string _tmpProductId;

	/// <summary>
	/// Session-only "new" markers per hero; they are not saved, and Start resets all of them to
	/// false.
	/// </summary>
	private bool[] _newChar = new bool[TOTAL_CHAR_NUM];

	private List<int> randomReadyCharIndexList = new List<int>();

	private void Awake ()
	{
		instance = this;
	}

	private void Start ()
	{
		// Uses plain PlayerPrefs and writes the key straight away, so only the very first launch
		// sees true; that launch is granted 10 stones before STONE is read below.
		isFirstPlay = !PlayerPrefs.HasKey ("IS_FIRST_PLAY");
		PlayerPrefs.SetInt ("IS_FIRST_PLAY", 100);
		if (isFirstPlay) {
			ObscuredPrefs.SetInt ("STONE", 10);
		}
		
		
		stone = ObscuredPrefs.GetInt ("STONE");
		best = ObscuredPrefs.GetInt ("BEST");
		exp = ObscuredPrefs.GetInt ("EXP");
		level = ObscuredPrefs.GetInt ("LEVEL");
		// The first ad becomes eligible AD_SEC (60 s, which is 600,000,000 ticks) after the first
		// launch.
		if (!ObscuredPrefs.HasKey ("NEXTAD")) {
			ObscuredPrefs.SetLong ("NEXTAD", (System.DateTime.Now.Ticks)+(10000000L * AD_SEC));
		}
		if (!ObscuredPrefs.HasKey ("NEXTSPECIALORDER")) {
			SetNextSpecialOrder (false);
		}
		
		_unlockedCharNum = 0;
		characters = new List<ObscuredBool> ();
		characterLevels = new List<ObscuredInt> ();
		for (int i=0; i < TOTAL_CHAR_NUM; i++) {
			_newChar[i] = false;
			characters.Add (ObscuredPrefs.GetBool ("PREF_CHAR" + i));
			characterLevels.Add (ObscuredPrefs.GetInt ("PREF_LEVEL" + i));
			if (characters [i]) {
				_unlockedCharNum++;
			}
		}
		
		partyCharacters = new List<ObscuredInt> ();
		// The party has RANDOM_UNLOCK_MIN_INDEX (17) slots; an unsaved slot i defaults to hero i.
		for (int i=0; i<RANDOM_UNLOCK_MIN_INDEX; i++) {
			if (!ObscuredPrefs.HasKey ("PARTY" + i)) {
				ObscuredPrefs.SetInt ("PARTY" + i, i);
			}
			partyCharacters.Add (ObscuredPrefs.GetInt ("PARTY" + i));
		}
		
		encounterMonsterIndex = ObscuredPrefs.GetInt ("MONSTER");
		encounterMonsterDamage = ObscuredPrefs.GetLong ("MONSTER_DAMAGE");
		
		for (int i=0; i<_skillNeedCharIndexs.Length; i++) {
			// A deadline of 0 is always in the past, so every skill starts ready.
			if (!ObscuredPrefs.HasKey ("NEXTSKILL" + i)) {
				ObscuredPrefs.SetLong ("NEXTSKILL" + i, 0);
			}
		}
		
		
		// Builds 70 caps: levels 0–9 go from 30 to 120, 10–14 from 200 to 600, 15–29 from 800 to
		// 6120, 30–49 from 6500 to 19990, and 50–69 from 21000 to 99983.
		_maxExp.Clear ();
		for (int i=0; i<10; i++) {
			_maxExp.Add (30 + i * 10);
		}
		for (int i=0; i<5; i++) {
			_maxExp.Add (200 + i * 100);
		}
		for (int i=0; i<15; i++) {
			_maxExp.Add (800 + i * 380);
		}
		for (int i=0; i<20; i++) {
			_maxExp.Add (6500 + i * 710);
		}
		for (int i=0; i<20; i++) {
			_maxExp.Add (21000 + i * 4157);
		}
		
		_storeDisplayPrices = SelleNo.GetDisplayPriceList ();
		
		// Runs after the monster index and damage are loaded, because it applies offline damage to
		// them through DamageMonster.
		RestorePauseData ();
		SelleNo.CheckPurchaseItems ();
		
		_isInited = true;

	}

	public void SetNoAds ()
	{
		ObscuredPrefs.SetBool ("NOADS", true);
	}

	public bool IsNoAds ()
	{
		return ObscuredPrefs.GetBool ("NOADS");
	}

	public void AddStone (int add_p)
	{
		stone += add_p;
		ObscuredPrefs.SetInt ("STONE", stone);
	}

	public void AddScore (int add_p)
	{
		score += add_p;
		// Only the best score is saved; score itself lasts for the session only.
		if (score > best) {
			best = score;
			ObscuredPrefs.SetInt ("BEST", best);
		}
	}

	public void ResetExp ()
	{
		exp = 0;
		ObscuredPrefs.SetInt ("EXP", exp);
	}

	public void AddExp (int add_p)
	{
		exp += add_p;
		// Experience is clamped to the current level's cap and does not roll over; LevelUp and
		// ResetExp are separate calls.
		if (exp > GetMaxExp ()) {
			exp = GetMaxExp ();
		}
		ObscuredPrefs.SetInt ("EXP", exp);
	}

	public int GetMaxExp ()
	{
		// 5000 is used only when the table is still empty, i.e. before Start.
		if (_maxExp.Count == 0) {
			return 5000;
		}
		// Levels beyond the table reuse the last cap, 99983.
		if (level >= _maxExp.Count) {
			return _maxExp [_maxExp.Count - 1];
		} 
		return _maxExp [level];
	}

	public void AddPlayCount (int num_p)
	{
		ObscuredPrefs.SetInt ("PLAY_COUNT", ObscuredPrefs.GetInt ("PLAY_COUNT") + num_p);
	}

	public int GetPlayCount ()
	{
		return ObscuredPrefs.GetInt ("PLAY_COUNT");
	}

	public bool IsUnlockedChar (int index_p)
	{
		return characters [index_p];
	}

	public void UnlockCharacter(int index_p)
	{
		// Does nothing for a hero that is already unlocked, so the count and achievements cannot
		// fire twice.
		if (!characters [index_p]) {
			characters[index_p] = true;
			ObscuredPrefs.SetBool ("PREF_CHAR" + index_p, true);
			_unlockedCharNum++;
			
			// Heroes 10 to 16 map to "epic1" through "epic7".
			if (10 <= index_p && index_p <= 16) {
				SelleNo.ClearAchievement("epic" + (index_p-9));
			}
			// Reacts only when the count lands exactly on a multiple of ten.
			switch (_unlockedCharNum) {
			case 10:
				SelleNo.ClearAchievement("heroes10");
				break;
			case 20:
				SelleNo.ClearAchievement("heroes20");
				break;
			case 30:
				SelleNo.ClearAchievement("heroes30");
				break;
			case 40:
				SelleNo.ClearAchievement("heroes40");
				break;
			case 50:
				SelleNo.ClearAchievement("heroes50");
				break;
			case 60:
				break;
			}
		}
	}

	public void CharLevelUp (int charIndex_p)
	{
		characterLevels [charIndex_p]++;
		// Levels stop at CHAR_LEVEL_MAX (3).
		if (characterLevels [charIndex_p] > CHAR_LEVEL_MAX) {
			characterLevels [charIndex_p] = CHAR_LEVEL_MAX;
		}
		ObscuredPrefs.SetInt ("PREF_LEVEL" + charIndex_p, characterLevels [charIndex_p]);
	}

	public int GetCharLevel (int charIndex_p)
	{
		return characterLevels [charIndex_p];
	}

	public int GetCharLevelUpPrice (int charIndex_p)
	{
		// The price is the next level number: level 0 costs 1 and level 2 costs 3.
		return characterLevels [charIndex_p] + 1;
	}

	public int GetUnlockedCharNum ()
	{
		return _unlockedCharNum;
	}

	public void DamageMonster (ObscuredLong damage_p)
	{
		// On the last enemy the damage is reset to 0 instead of accumulated, so that monster's
		// health always reads as full.
		if (IsLastEnemy ()) {
			encounterMonsterDamage = 0;
		} else {
			encounterMonsterDamage = (long)encounterMonsterDamage + (long)damage_p;
		}

		ObscuredPrefs.SetLong ("MONSTER_DAMAGE", encounterMonsterDamage);
	}

	public void LevelUp ()
	{
		level++;
		ObscuredPrefs.SetInt ("LEVEL", level);
	}

	public bool IsInited ()
	{
		return _isInited;
	}

	public bool IsMapAngleRotateOff ()
	{
		if (PlayerPrefs.HasKey ("GAME_MAP_ROTATE_OFF") && PlayerPrefs.GetInt ("GAME_MAP_ROTATE_OFF") == 100) {
			return true;
		}
		return false;
	}

	public void SetMapAngleRotateOff (bool isOff_p)
	{
		if (isOff_p) {
			PlayerPrefs.SetInt ("GAME_MAP_ROTATE_OFF", 100);
		} else {
			PlayerPrefs.SetInt ("GAME_MAP_ROTATE_OFF", 0);
		}
	}

	public void NextMonster ()
	{
		if (GetMonsterHealth () <= 0) {
			SelleNo.ClearAchievement ("monster" + encounterMonsterIndex);
			encounterMonsterIndex++;
			ObscuredPrefs.SetInt ("MONSTER", encounterMonsterIndex);
			// Passing the negated stored damage brings the total back to 0 for the newly reached
			// monster.
			DamageMonster (-(long)encounterMonsterDamage);
		}
	}

	public long GetMonsterHealth ()
	{
		// Remaining health is the table health minus the accumulated damage, floored at 0.
		_tmpMonsterHealth = (long)CharacterDatas.GetEnemyHealth (encounterMonsterIndex) - (long)encounterMonsterDamage;
		if (_tmpMonsterHealth < 0) {
			_tmpMonsterHealth = 0;
		}
		return _tmpMonsterHealth;
	}

	public float GetMonsterHealthValue ()
	{
		// The fraction of health left, from 1 at full health down to 0, clamped below at 0.
		_tmpMonsterHealthValue = (float)((long)CharacterDatas.GetEnemyHealth (encounterMonsterIndex) - (long)encounterMonsterDamage) / (long)CharacterDatas.GetEnemyHealth (encounterMonsterIndex);
		if (_tmpMonsterHealthValue < 0) {
			_tmpMonsterHealthValue = 0;
		}
		return _tmpMonsterHealthValue;
	}

	public bool IsFaceBookShareBonus ()
	{
		return ObscuredPrefs.GetBool ("FACEBOOK_SHARE_BONUS");
	}

	public void SetFaceBookShareBonus ()
	{
		ObscuredPrefs.SetBool ("FACEBOOK_SHARE_BONUS", true);
	}

	public bool IsRandomHeroComplete ()
	{
		// The random pool runs from 17 up to 44 below level 20 and up to 59 from level 20; that is
		// 28 or 43 heroes.
		for (int i=RANDOM_UNLOCK_MIN_INDEX; i<=GetCharUnlockableRandomMaxIndex(); i++) {
			if (!IsUnlockedChar (i)) {
				return false;
			}
		}
		return true;
	}

	public int GetNewHeroRandom ()
	{
		randomReadyCharIndexList.Clear ();
		for (int i=RANDOM_UNLOCK_MIN_INDEX; i<=GetCharUnlockableRandomMaxIndex(); i++) {
			if (!IsUnlockedChar (i)) {
				randomReadyCharIndexList.Add (i);
			}
		}
		if (randomReadyCharIndexList.Count > 0) {
			return randomReadyCharIndexList [Random.Range (0, randomReadyCharIndexList.Count)];
		} 
		// -1 means every hero in the current pool is already unlocked.
		return -1;
	}

	/// <summary>
	/// If a gift deadline exists, it leaves it in place and returns the seconds until it, which are
	/// negative once the deadline has passed. Otherwise it starts a new 4-hour timer and returns
	/// 14400.
	/// </summary>
	public long SetNextGift ()
	{
		if (ObscuredPrefs.GetLong ("NEXTGIFT") > 0) {
			return (ObscuredPrefs.GetLong ("NEXTGIFT") - System.DateTime.Now.Ticks) / 10000000;
		}
		ObscuredPrefs.SetLong ("NEXTGIFT", (System.DateTime.Now.Ticks)+(10000000L * GIFT_SEC));
		return GIFT_SEC;
		
	}

	public void RemoveGift ()
	{
		// 0 means no gift timer, and both IsGift and SetNextGift treat it that way.
		ObscuredPrefs.SetLong ("NEXTGIFT", 0);
	}

	public bool IsGift ()
	{
		long tick = ObscuredPrefs.GetLong ("NEXTGIFT");
		if (tick > 0) {
			if (tick < System.DateTime.Now.Ticks) {
				return true;
			}
		}
		return false;
	}

	public void SetNextAD (bool isRewarded_p)
	{
		// Resets the seconds counted while the ad is on offer, and schedules the next one 5
		// minutes ahead after a rewarded view, or 1 minute ahead otherwise.
		viewSecAd = 0;
		if (isRewarded_p) {
			ObscuredPrefs.SetLong ("NEXTAD", (System.DateTime.Now.Ticks)+(10000000L * AD_SEC_SHOWED));
		} else {
			ObscuredPrefs.SetLong ("NEXTAD", (System.DateTime.Now.Ticks)+(10000000L * AD_SEC));
		}
	}

	public bool IsAD ()
	{
		long tick = ObscuredPrefs.GetLong ("NEXTAD");
		if (tick > 0) {
			// An ad is available once its deadline has passed, as long as the on-offer time
			// counted by UpdateAdViewSec has not gone over AD_SEC_END (7200 s).
			if (tick < System.DateTime.Now.Ticks && viewSecAd <= AD_SEC_END) {
				return true;
			}
		}
		return false;
	}

	public int GetLeftADSec ()
	{
		// The float is truncated before subtracting: after 200.7 s this gives 7200 − 200 = 7000.
		return AD_SEC_END - (int)(float)viewSecAd;
	}

	public void UpdateAdViewSec ()
	{
		// Must be called every frame while the ad is on offer; the total is capped at 7200.
		viewSecAd += Time.deltaTime;
		if (viewSecAd > AD_SEC_END) {
			viewSecAd = AD_SEC_END; 
		}
	}

	/// <summary>
	/// The next offer comes 18 hours ahead after a purchase and 6 hours ahead otherwise; the
	/// on-offer time counter is reset.
	/// </summary>
	public void SetNextSpecialOrder (bool isBought_p)
	{
		viewSecSpecialOrder = 0;
		if (isBought_p) {
			ObscuredPrefs.SetLong ("NEXTSPECIALORDER", (System.DateTime.Now.Ticks)+(10000000L * SALE_SEC_SHOWED));
		} else {
			ObscuredPrefs.SetLong ("NEXTSPECIALORDER", (System.DateTime.Now.Ticks)+(10000000L * SALE_SEC));
		}
	}

	public bool IsSpecialOrder ()
	{
		long tick = ObscuredPrefs.GetLong ("NEXTSPECIALORDER");
		if (tick > 0) {
			// The same pattern as IsAD, with a one-hour (3600 s) on-offer window.
			if (tick < System.DateTime.Now.Ticks && viewSecSpecialOrder <= SALE_SEC_END) {
				return true;
			}
		}
		return false;
	}

	public long GetLeftSpecialOrderSec ()
	{
		return SALE_SEC_END - (int)(float)viewSecSpecialOrder;
	}

	public void UpdateSpecialOrderViewSec ()
	{
		viewSecSpecialOrder += Time.deltaTime;
		if (viewSecSpecialOrder > SALE_SEC_END) {
			viewSecSpecialOrder = SALE_SEC_END; 
		}
	}

	public void SetNowTick ()
	{
		ObscuredPrefs.SetLong ("LASTPLAYTICK", System.DateTime.Now.Ticks);
	}

	public long GetResumeTermSec ()
	{
		if (ObscuredPrefs.HasKey ("LASTPLAYTICK")) {
			// Seconds since the last SetNowTick, or 0 if it was never called.
			long tick = System.DateTime.Now.Ticks - ObscuredPrefs.GetLong ("LASTPLAYTICK");
			return tick / 10000000L;
		}
		return 0;
	}

	public void SetNextSkill (int skillIndex_p)
	{
		// For example, skill 1 becomes ready again 600 s from now.
		ObscuredPrefs.SetLong ("NEXTSKILL" + skillIndex_p, (System.DateTime.Now.Ticks)+(10000000L * _skillTotalSecs[skillIndex_p]));
	}

	public bool IsSkillReady (int skillIndex_p)
	{
		long tick = ObscuredPrefs.GetLong ("NEXTSKILL" + skillIndex_p);
		if (tick < System.DateTime.Now.Ticks) {
			return true;
		}
		return false;
	}

	public long GetLeftSkillSec (int skillIndex_p)
	{
		
		long tick = ObscuredPrefs.GetLong ("NEXTSKILL" + skillIndex_p);
		// Rounds toward zero and floors at 0, so a skill that is ready reports 0.
		long result = (tick - System.DateTime.Now.Ticks) / 10000000;
		if (result < 0) {
			result = 0;
		}
		return result;
	}

	public int GetSkillTotalSec (int skillIndex_p)
	{
		return _skillTotalSecs [skillIndex_p];
	}

	public int GetSkillNeedCharIndex (int skillIndex_p)
	{
		return _skillNeedCharIndexs [skillIndex_p];
	}

	public bool IsJoinedParty (int charIndex_p)
	{
		// Checks all 17 slots; the same hero may sit in more than one.
		for (int i=0; i<RANDOM_UNLOCK_MIN_INDEX; i++) {
			if (GetPartyCharIndex (i) == charIndex_p) {
				return true;
			}
		}
		return false;
	}

	public CharacterData GetPartyCharData(int slotIndex_p)
	{
		if (slotIndex_p >= RANDOM_UNLOCK_MIN_INDEX) {
			// Slots past the party size give a default CharacterData rather than indexing the
			// list.
			return new CharacterData();
		} else {
			return CharacterDatas.GetCharData (partyCharacters [slotIndex_p]);
		}
	}

	public int GetPartyCharIndex (int slotIndex_p)
	{
		if (slotIndex_p >= RANDOM_UNLOCK_MIN_INDEX) {
			return 0;
		} else {
			return partyCharacters [slotIndex_p];
		}
	}

	public void SetPartyCharIndex (int slotIndex_p, int charIndex_p)
	{
		// Ignores out-of-range slots and heroes that are not unlocked, leaving the slot and its
		// saved value unchanged.
		if (slotIndex_p < 0 || slotIndex_p >= RANDOM_UNLOCK_MIN_INDEX || !IsUnlockedChar (charIndex_p)) {
			return;
		}
		partyCharacters [slotIndex_p] = charIndex_p;
		ObscuredPrefs.SetInt ("PARTY" + slotIndex_p, charIndex_p);
	}

	public int GetCharUnlockableRandomMaxIndex ()
	{
		if (level < RANDOM_UNLOCK_LIMIT_LEVEL0) {
			return RANDOM_UNLOCK_MAX_INDEX0;
		} else {
			return RANDOM_UNLOCK_MAX_INDEX;
		}
	}

	public bool IsUnlockedSkill (int skillIndex_p)
	{
		return IsUnlockedChar (_skillNeedCharIndexs [skillIndex_p]);
	}

	public string GetCharDisplayPrice (int charIndex_p)
	{
		// Heroes outside the random range 17–59 show "X".
		if (charIndex_p < RANDOM_UNLOCK_MIN_INDEX || RANDOM_UNLOCK_MAX_INDEX < charIndex_p) {
			return "X";
		}
		// Heroes 45–59 show a level-20 gate below level 20. Otherwise the price is looked up by
		// product id; for example, hero 50 uses "hero_50", and "X" is shown if the store list has
		// no such entry.
		if (charIndex_p > RANDOM_UNLOCK_MAX_INDEX0 && level < RANDOM_UNLOCK_LIMIT_LEVEL0) {
			return "Unlock\nLv." + RANDOM_UNLOCK_LIMIT_LEVEL0;
		} else {
			_tmpProductId = "hero_" + charIndex_p.ToString ();
			if (!_storeDisplayPrices.ContainsKey (_tmpProductId)) {
				return "X";
			}
			return _storeDisplayPrices [_tmpProductId];
		}
	}

	public void SetNewCharMark (int index_p, bool isNew_p)
	{
		// The counter changes only on a real transition, so setting the same mark twice does not
		// count it twice.
		if (_newChar [index_p] != isNew_p) {
			if (isNew_p) {
				_newCharNum++;
			} else {
				_newCharNum--;
			}
		}
		_newChar [index_p] = isNew_p;
	}

	public bool IsNewCharMark (int index_p)
	{
		return _newChar [index_p];
	}

	public bool IsNewCharMarkFromAll ()
	{
		return _newCharNum > 0;
	}

	public float GetDPS ()
	{
		float dps = 0.0f;
		float weight = 1.0f;
		// Each unlocked party member adds its damage at its own level and adds 0.3 to the divisor.
		// For example, three members dealing 10, 20 and 30 give 60 / 1.9 ≈ 31.6.
		for (int i=0; i<partyCharacters.Count; i++) {
			if (IsUnlockedChar (partyCharacters [i])) {
				dps += GetPartyCharData (i).GetDamage (GetCharLevel (partyCharacters [i]));
				weight += 0.3f;
			}
		}
		return dps / weight;
	}

	public void SetPauseData ()
	{
		Debug.Log ("PAUSE : DPS" + GetDPS ());
		// Stores when the pause began and the DPS at that moment, so RestorePauseData can work out
		// idle damage on the next launch.
		ObscuredPrefs.SetLong ("PAUSETIME", System.DateTime.Now.Ticks);
		ObscuredPrefs.SetFloat ("PAUSEDPS", GetDPS ());
		SetNowTick ();
	}

	public void RestorePauseData ()
	{
		if (ObscuredPrefs.HasKey ("PAUSETIME")) {
			long oldTick = ObscuredPrefs.GetLong ("PAUSETIME");
			long nowTick = System.DateTime.Now.Ticks;
			// The subtraction and division are done in long before the result becomes a float, so
			// the seconds are whole.
			float resumeSec = (nowTick - oldTick) / 10000000L;
			float dps = ObscuredPrefs.GetFloat ("PAUSEDPS");
			Debug.Log ("RESUME SEC : " + resumeSec);
			Debug.Log ("RESUME DPS : " + dps);

			// Offline damage is seconds times stored DPS, capped at 10000. For example, 120 s at
			// 50 DPS gives 6000, while 300 s gives 15000, which is capped to 10000.
			float damage = resumeSec * dps;
			if (damage > 10000) {
				damage = 10000;
			}
			if (damage > 0) {
				DamageMonster ((long)damage);
			}
			// The keys are removed so the same pause is applied only once.
			ObscuredPrefs.DeleteKey ("PAUSETIME");
			ObscuredPrefs.DeleteKey ("PAUSEDPS");
		}
	}

	public bool IsLastEnemy ()
	{
		// Index 0 never counts as last. With 10 monsters, index 9 is the last one.
		if (encounterMonsterIndex > 0 && CharacterDatas.GetTotalMonsterNum () > 0 && encounterMonsterIndex + 1 == CharacterDatas.GetTotalMonsterNum ()) {
			return true;
		} else {
			return false;
		}
	}
}
