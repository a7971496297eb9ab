/*
 * Builds, once in Unity's Start, an in-memory table of playable characters (three hire entries,
 * then sixty heroes) and three index-aligned enemy lists holding a prefab path, a health value and
 * a collision height. It then sets names from a text resource and, only after all of that,
 * publishes itself through the static instance field. Every other member is a static getter keyed
 * by an index. Each getter checks instance (and, for most, the list's Count) and returns a fixed
 * fallback instead of table data when the table is not ready or the index is at or past the end.
 * Positions are defined purely by the order of the Add calls in Start, so that order is the
 * contract callers depend on.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A MonoBehaviour so that Unity calls Start on it; the data is reached through the static members,
/// not through a reference to the component. Only one table is visible at a time: each component
/// that finishes Start assigns itself to the static instance, and the last one to do so is what
/// every getter reads.
/// </summary>
public class CharacterDatas : MonoBehaviour {
	/// <summary>
	/// HIT is 0 and the enumerators after it take consecutive values, so GROUND_0 is 1 and MAGIC_0
	/// is 2. NONE is -1, the same number GetCharSkillNum returns as its fallback. Nothing in this
	/// class stores a SKILL value; skillEffect below is a plain int.
	/// </summary>
	public enum SKILL
	{
		NONE = -1,
		HIT = 0,
		GROUND_0,
		MAGIC_0
	}

	//キャラクター表示の際に使われるテキストのアイコン
	public const int ICON_HIRE = 0;
	/// <summary>
	/// These constants are written into CharacterData.iconType. All three hire entries use
	/// ICON_HIRE (0) whatever their class. Heroes use the constant matching their class, so a hero
	/// archer gets 2 while the hire archer gets 0.
	/// </summary>
	public const int ICON_WARRIOR = 1;
	public const int ICON_ARCHER = 2;
	public const int ICON_WIZARD = 3;
	

	/// <summary>
	/// Assigned at the very end of Start and never cleared in this class. Every static getter tests
	/// it for null first, so until Start completes they all return their fallbacks. Because the
	/// names are filled before this assignment, a non-null instance means character data, enemy
	/// data and names are all in place.
	/// </summary>
	public static CharacterDatas instance;
	/// <summary>
	/// Holds the lines of the names text resource, split on newline; element i becomes the name of
	/// charDatas[i]. Private, and read only inside Start.
	/// </summary>
	private string[] charNames;
	/// <summary>
	/// Resource paths of enemy prefabs. Its index is the enemy index used by every enemy getter,
	/// and its Count alone drives GetTotalMonsterNum. It is public, so if an entry is appended here
	/// without matching entries in enemyHealths and enemyPhysicHeights, those indices get fallback
	/// health and height.
	/// </summary>
	public List<string> enemyResourceList;
	/// <summary>
	/// Character table in insertion order: indices 0-2 are the hire entries and 3-62 the heroes.
	/// Start assigns fields through the list indexer, which compiles only if CharacterData is a
	/// class. GetCharData therefore hands out these same objects, and a caller that edits one
	/// changes it for every later reader.
	/// </summary>
	public List<CharacterData> charDatas;

	/// <summary>
	/// Health per enemy, aligned by index with enemyResourceList. ObscuredLong comes from the
	/// CodeStage anti-cheat library and converts implicitly from and to long, which is why plain
	/// numeric literals are added here and returned by GetEnemyHealth.
	/// </summary>
	private List<ObscuredLong> enemyHealths;
	/// <summary>
	/// Collision height per enemy, aligned by index with the other two enemy lists.
	/// </summary>
	private List<float> enemyPhysicHeights;

	/// <summary>
	/// Unity calls Start once, before this object's first Update. It rebuilds every list from
	/// scratch, then loads names, then sets instance. Components whose Start runs earlier see
	/// instance as null and get fallbacks. Each block appends an entry and then writes only
	/// charDatas[charDatas.Count - 1]. A block without its Add call would therefore overwrite the
	/// previous character instead of creating a new one.
	/// </summary>
	void Start () {

		//初期化
		charDatas = new List<CharacterData> ();
		// Index 0, the first hire entry. Fields a block does not write keep CharacterData's own
		// defaults. That applies to damage, criticalPercent, exp and scoreBonusRate for the three
		// hires and the three tier-01 heroes.
		charDatas.Add (new CharacterData());


		//═════════════════════ 仲間 ═════════════════════
		charDatas [charDatas.Count-1].resource = "Hire/Hire_Warrior01";
		// skillEffect follows class in every entry of this table: warriors 1, archers 0, wizards
		// 2. GetCharSkillNum returns the stored number directly, with no mapping.
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_HIRE;
		charDatas [charDatas.Count - 1].iconName = "Warrior01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;

		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 1. Same layout as the hire warrior, with the archer skillEffect 0 and the ARCHER
		// class.
		charDatas [charDatas.Count-1].resource = "Hire/Hire_Archer01";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_HIRE;
		charDatas [charDatas.Count - 1].iconName = "Archer01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 2, the last hire entry; the heroes start right after it.
		charDatas [charDatas.Count-1].resource = "Hire/Hire_Wizard01";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_HIRE;
		charDatas [charDatas.Count - 1].iconName = "Wizard01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//═════════════════════ 主人公 ═════════════════════
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Heroes start here at index 3 and come in warrior, archer, wizard triples per tier. Tier
		// n with class offset c (0 warrior, 1 archer, 2 wizard) sits at 3 + 3*(n - 1) + c; for
		// example, Hero_Archer03 is at 3 + 6 + 1 = 10. Inserting or reordering a block shifts
		// every later index and the name each later entry gets from the names file.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior01";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		// Unlike the hires, heroes take the icon constant of their own class, here ICON_WARRIOR =
		// 1.
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer01";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard01";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard01";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 6. This is the first block that sets damage, and every later hero block sets it
		// too. Tier 02 sets only damage among the stat fields.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior02";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior02";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer02";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer02";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard02";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard02";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 9. From this tier-03 warrior on, every block sets all four stat fields: damage,
		// criticalPercent, exp and scoreBonusRate.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior03";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior03";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 3;
		charDatas [charDatas.Count-1].criticalPercent = 10;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 10. This block sets criticalPercent before damage. Each line is a plain field
		// assignment on the same object, so the order within a block only matters if
		// CharacterData's members have setter logic.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer03";
		charDatas [charDatas.Count-1].skillEffect = 0;
		// First non-zero centerPos in the table. Every centerPos in this file is either
		// Vector3.zero or (-0.05, 0.05, 0.05). From Hero_Warrior09 at index 27 to the end, every
		// entry uses the non-zero vector. GetCharCenterPos returns the stored value unchanged.
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer03";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		charDatas [charDatas.Count-1].damage = 10;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 11. The wizard skillEffect 2 and ICON_WIZARD 3 pair up for every wizard hero below
		// as well.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard03";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard03";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 20;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 12, the first entry of tier 04. The tier-04 and tier-05 blocks go back to
		// Vector3.zero for centerPos.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior04";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior04";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 30;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer04";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer04";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 40;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard04";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard04";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 50;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 15. The combo is WARRIOR in all three slots, the repeated-class case noted on the
		// combo writes above.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior05";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior05";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 100;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 16. Its damage of 1000 is the largest in the table, and the very next entry drops
		// to 5. Stats do not grow with index, so code must not assume a higher index is a stronger
		// character.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer05";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer05";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 1000;
		charDatas [charDatas.Count-1].criticalPercent =20;
		charDatas [charDatas.Count-1].exp = 10;
		charDatas [charDatas.Count-1].scoreBonusRate = 10;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 17, the last entry of tier 05; its exp is 1 where the previous two entries have 5
		// and 10.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard05";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard05";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 18, first of tier 06; centerPos is still zero here but not for the archer and
		// wizard of this tier.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior06";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior06";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer06";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer06";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].damage = 3;
		charDatas [charDatas.Count - 1].criticalPercent = 3;
		charDatas [charDatas.Count - 1].exp = 2;
		charDatas [charDatas.Count - 1].scoreBonusRate = 9;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard06";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard06";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 1;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 1;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 21. Its damage is 1 while its criticalPercent is 15; each stat is set on its own
		// with no ratio enforced between them.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior07";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior07";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 1;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer07";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer07";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 1;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 1;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard07";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard07";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 2;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 24, the last warrior whose centerPos is Vector3.zero.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior08";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = Vector3.zero;
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior08";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 8;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 7;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer08";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer08";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 4;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 3;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard08";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard08";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 3;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 12;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 27. From here to the end of the character table, every block uses the (-0.05,
		// 0.05, 0.05) centerPos.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior09";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior09";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 7;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count - 1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer09";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer09";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 8;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard09";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard09";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 8;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 30, first entry of tier 10; the index formula gives 3 + 3*9 + 0 = 30.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior10";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior10";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 8;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 7;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer10";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer10";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 3;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard10";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard10";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 9;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count - 1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior11";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior11";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 1;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer11";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer11";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 9;
		charDatas [charDatas.Count-1].criticalPercent = 1;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard11";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard11";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 17;
		charDatas [charDatas.Count-1].criticalPercent = 1;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 1;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 36, tier 12 warrior (3 + 33 + 0).
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior12";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior12";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 3;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 6;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer12";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer12";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 6;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 7;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard12";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard12";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 2;
		charDatas [charDatas.Count-1].criticalPercent = 9;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior13";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior13";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 9;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer13";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer13";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 4;
		charDatas [charDatas.Count-1].criticalPercent = 2;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard13";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard13";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 1;
		charDatas [charDatas.Count-1].criticalPercent = 15;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 2;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior14";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior14";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 2;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 8;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 43. criticalPercent is written as 0 explicitly, as it also is for Hero_Archer18 at
		// index 55. Whatever CharacterData's default is, these two entries are forced to zero.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer14";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer14";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 3;
		charDatas [charDatas.Count-1].criticalPercent = 0;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 8;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard14";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard14";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 7;
		charDatas [charDatas.Count-1].criticalPercent = 4;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior15";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior15";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer15";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer15";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 9;
		charDatas [charDatas.Count-1].criticalPercent = 9;
		charDatas [charDatas.Count-1].exp = 1;
		charDatas [charDatas.Count-1].scoreBonusRate = 1;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard15";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard15";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 1;
		charDatas [charDatas.Count-1].criticalPercent = 1;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 9;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WIZARD;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 48, first of tier 16 (3 + 45 + 0).
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior16";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior16";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 10;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer16";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer16";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 8;
		charDatas [charDatas.Count-1].criticalPercent = 12;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 7;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard16";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard16";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 12;
		charDatas [charDatas.Count-1].criticalPercent = 10;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior17";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior17";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 9;
		charDatas [charDatas.Count-1].criticalPercent = 3;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 10;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer17";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer17";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 15;
		charDatas [charDatas.Count-1].criticalPercent = 10;
		charDatas [charDatas.Count-1].exp = 2;
		charDatas [charDatas.Count-1].scoreBonusRate = 3;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard17";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard17";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 4;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 9;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 54, the tier 18 warrior; its matching archer at index 55 is the second entry with
		// criticalPercent 0.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior18";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior18";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 9;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer18";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer18";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 0;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard18";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard18";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 7;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior19";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior19";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 11;
		charDatas [charDatas.Count-1].criticalPercent = 8;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 4;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.WARRIOR;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer19";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer19";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 12;
		charDatas [charDatas.Count-1].criticalPercent = 7;
		charDatas [charDatas.Count-1].exp = 4;
		charDatas [charDatas.Count-1].scoreBonusRate = 3;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard19";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard19";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 10;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 60, first of the last tier (3 + 57 + 0).
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Warrior20";
		charDatas [charDatas.Count-1].skillEffect = 1;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WARRIOR;
		charDatas [charDatas.Count - 1].iconName = "Warrior20";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WARRIOR;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 3;
		charDatas [charDatas.Count-1].scoreBonusRate = 10;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Archer20";
		charDatas [charDatas.Count-1].skillEffect = 0;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_ARCHER;
		charDatas [charDatas.Count - 1].iconName = "Archer20";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count-1].damage = 10;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 5;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;
		
		//次のキャラクター
		charDatas.Add (new CharacterData());
		// Index 62, the last character, so charDatas.Count is 63 after Start. The names file needs
		// at least 63 lines for every entry to get a line of its own.
		charDatas [charDatas.Count-1].resource = "Hero/Hero_Wizard20";
		charDatas [charDatas.Count-1].skillEffect = 2;
		charDatas [charDatas.Count-1].centerPos = new Vector3(-0.05f, 0.05f, 0.05f);
		charDatas [charDatas.Count - 1].iconType = ICON_WIZARD;
		charDatas [charDatas.Count - 1].iconName = "Wizard20";
		charDatas [charDatas.Count - 1].charClass = GameData.CLASS.WIZARD;
		charDatas [charDatas.Count-1].damage = 5;
		charDatas [charDatas.Count-1].criticalPercent = 5;
		charDatas [charDatas.Count-1].exp = 5;
		charDatas [charDatas.Count-1].scoreBonusRate = 10;
		//連撃順
		charDatas [charDatas.Count - 1].combo [0] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [1] = GameData.CLASS.ARCHER;
		charDatas [charDatas.Count - 1].combo [2] = GameData.CLASS.ARCHER;


		//════════════════ 敵 ════════════════
		enemyResourceList = new List<string>();
		// The three enemy lists are filled in lockstep below, one Add per list for each enemy, so
		// index i refers to the same enemy in all three. There are twenty regular entries at
		// indices 0-19, followed by TwetCat at index 20, 21 in all.
		enemyHealths = new List<ObscuredLong>();
		enemyPhysicHeights = new List<float>();

		// Enemy index 0. GetMonsterResourcePath(0) returns this path, and GetMonsterObject(parent,
		// 0) loads it under the object name Monster0.
		enemyResourceList.Add("Enemy/Enemy_Warrior01");
		// Health rises strictly with index, from 10000 at index 0 to 1500000 at index 19. These
		// literals fit in int and convert implicitly to ObscuredLong.
		enemyHealths.Add(10000);
		// 1.9f here is also the fallback GetEnemyPhysicsHeight returns. An out-of-range or
		// too-early query therefore gets the same height as enemy 0. Heights are not ordered by
		// index.
		enemyPhysicHeights.Add(1.9f);

		enemyResourceList.Add("Enemy/Enemy_Warrior02");
		enemyHealths.Add(20000);
		enemyPhysicHeights.Add(1.11f);

		enemyResourceList.Add("Enemy/Enemy_Warrior03");
		enemyHealths.Add(30000);
		enemyPhysicHeights.Add(2.28f);

		enemyResourceList.Add("Enemy/Enemy_Warrior04");
		enemyHealths.Add(50000);
		enemyPhysicHeights.Add(2.28f);

		enemyResourceList.Add("Enemy/Enemy_Warrior05");
		enemyHealths.Add(70000);
		enemyPhysicHeights.Add(2.28f);

		enemyResourceList.Add("Enemy/Enemy_Warrior06");
		enemyHealths.Add(90000);
		enemyPhysicHeights.Add(3.33f);

		enemyResourceList.Add("Enemy/Enemy_Warrior07");
		enemyHealths.Add(120000);
		enemyPhysicHeights.Add(2.95f);

		enemyResourceList.Add("Enemy/Enemy_Warrior08");
		enemyHealths.Add(150000);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior09");
		enemyHealths.Add(200000);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior10");
		enemyHealths.Add(250000);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior11");
		enemyHealths.Add(490000);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior12");
		enemyHealths.Add(510000);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior13");
		enemyHealths.Add(634729);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior14");
		enemyHealths.Add(690000);
		enemyPhysicHeights.Add(3.65f);

		enemyResourceList.Add("Enemy/Enemy_Warrior15");
		enemyHealths.Add(749486);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior16");
		enemyHealths.Add(792750);
		enemyPhysicHeights.Add(3.71f);

		enemyResourceList.Add("Enemy/Enemy_Warrior17");
		enemyHealths.Add(910322);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior18");
		enemyHealths.Add(982473);
		enemyPhysicHeights.Add(2.91f);

		enemyResourceList.Add("Enemy/Enemy_Warrior19");
		enemyHealths.Add(1000000);
		enemyPhysicHeights.Add(3.21f);

		// Index 19, the last regular enemy and the last index counted by
		// GetTotalMonsterNumWithoutTwetCat (which returns 20).
		enemyResourceList.Add("Enemy/Enemy_Warrior20");
		enemyHealths.Add(1500000);
		enemyPhysicHeights.Add(2.91f);

		// 強敵
		enemyResourceList.Add("TwetCat");
		// This literal is outside int range, so it is a long constant converted to ObscuredLong.
		// It equals GetEnemyHealth's fallback, so an early or out-of-range query returns the same
		// health as this index-20 entry.
		enemyHealths.Add(100000000000);
		enemyPhysicHeights.Add(2.91f);


		//名前を設定
		TextAsset namesText = Resources.Load("Text/names") as TextAsset;  
		// Resources.Load returns null when no asset exists at the path, and the as cast yields
		// null for a non-TextAsset. In either case reading .text throws, Start stops before
		// instance is set, and every getter keeps returning its fallback. Split keeps empty
		// pieces, so a file ending in a newline yields one extra empty element at the end.
		charNames = namesText.text.Split('\n');
		// Names are assigned by position: element i of the file becomes charDatas[i].name. With 40
		// lines, entries 0-39 get those lines and entries 40-62 get "no name". Lines past the 63rd
		// are never read, because the loop is bounded by charDatas.Count.
		for (int i = 0; i < charDatas.Count; i++) {
			// charNames.Length <= i is true once the file has fewer elements than the table, which
			// selects the placeholder name.
			if (charNames.Length <= i) {
				charDatas[i].name = "no name";
			} else {
				charDatas [i].name = charNames [i];
			}
		}

		//データが揃ってからインスタンスを公開する
		instance = this;
	}

	//══════════════ キャラクターの名前 ══════════════
	public static string GetCharName(int index_p) {

		//インスタンスがまだ取れてなかったら空を返す
		if (instance == null || instance.charDatas.Count <= index_p) {
			// Fallback for a null instance or an index at or past Count. For example, index 63
			// returns an empty name once the table holds 63 entries.
			return "";
			
		} else {
			// Returns the name set in Start: the matching line of the names file, or "no name".
			return instance.charDatas[index_p].name;
		}
	}
	
	//══════════════ キャラクターの情報 ══════════════
	public static CharacterData GetCharData(int index_p) {

		//インスタンスがまだ取れてなかったら空を返す
		if (instance == null || instance.charDatas.Count <= index_p) {
			// The fallback is a new CharacterData on each call, carrying only its defaults. Unlike
			// the real entries it is not shared, so changes to it affect nothing else.
			return new CharacterData();
			
		} else {
			// Returns the stored object itself, so edits made by the caller persist in the table.
			return instance.charDatas[index_p];
		}
	}

	//════════════ キャラクターのスキル発動エフェクトの種類 ════════════
	public static int GetCharSkillNum(int index_p) {
		
		//インスタンスがまだ取れてなかったら-1を返す
		if (instance == null || instance.charDatas.Count <= index_p) {
			// -1 is numerically equal to SKILL.NONE; real entries return only 0, 1 or 2 according
			// to class.
			return -1;

		} else {
			// For example, index 10 (Hero_Archer03) returns 0 and index 11 (Hero_Wizard03) returns
			// 2.
			return instance.charDatas [index_p].skillEffect;
		}
	}

	//════════════ 敵の体力の情報 ════════════
	public static ObscuredLong GetEnemyHealth(int index_p) {

		//インスタンスがまだ取れてなかったら100000000000
		if (instance == null || instance.enemyHealths.Count <= index_p) {
			// The fallback equals the health stored for TwetCat at index 20, so a caller cannot
			// tell the fallback from that entry by value alone.
			return 100000000000;
			
		} else {
			// For example, index 0 returns 10000 and index 19 returns 1500000.
			return instance.enemyHealths[index_p];
		}
	}

	//════════════ 敵のあたり判定の高さの情報 ════════════
	public static float GetEnemyPhysicsHeight(int index_p) {
		
		//インスタンスがまだ取れてなかったら1.9f
		if (instance == null || instance.enemyPhysicHeights.Count <= index_p) {
			// The fallback matches the height stored for enemy 0.
			return 1.9f;
			
		} else {
			// For example, index 5 returns 3.33f and index 13 returns 3.65f.
			return instance.enemyPhysicHeights[index_p];
		}
	} 

	//══════════════ キャラクター表示 ══════════════
	public static GameObject GetCharObject(GameObject parent_p, int index_p) {

		//インスタンスがまだ取れてなかったら空を返す
		if (instance == null || instance.charDatas.Count <= index_p) {
			// null is returned both before Start completes and for out-of-range indices, so
			// callers must check the result before using it.
			return null;
			
		} else {
			// Passes the parent, the entry's resource path and an object name of "Char" plus the
			// index to Util.CreateGameObject. Index 10, for example, uses "Hero/Hero_Archer03" and
			// the name "Char10".
			return Util.CreateGameObject(parent_p, instance.charDatas[index_p].resource,"Char" + index_p);
		}
	}
	
	/// <summary>
	/// Returns the per-character offset vector stored in Start. The fallback is Vector3.zero, the
	/// same value many early entries store, so a zero result does not by itself mean the table was
	/// unavailable.
	/// </summary>
	public static Vector3 GetCharCenterPos(int index_p) {
		
		//インスタンスがまだ取れてなかったら空を返す
		if (instance == null || instance.charDatas.Count <= index_p) {
			// Fallback for a null instance or an index at or past Count.
			return Vector3.zero;
			
		} else {

			return instance.charDatas[index_p].centerPos;
		}
	}

	//══════════════ 敵キャラクター表示 ══════════════
	public static GameObject GetMonsterObject(GameObject parent_p, int index_p) {
		
		//インスタンスがまだ取れてなかったら空を返す
		if (instance == null || instance.enemyResourceList.Count <= index_p) {
			// Same fallback rule as GetCharObject, but bounded by enemyResourceList.Count rather
			// than the character count.
			return null;
			
		} else {
			// The object name is "Monster" plus the index, so TwetCat at index 20 is created from
			// path "TwetCat" with the name "Monster20".
			return Util.CreateGameObject(parent_p, instance.enemyResourceList[index_p],"Monster" + index_p);
		}
	}
	
	/// <summary>
	/// Counts enemyResourceList only, which gives 21 after Start. It returns -1 while instance is
	/// null, so a loop such as i &lt; GetTotalMonsterNum() runs zero times before the data is
	/// ready.
	/// </summary>
	public static int GetTotalMonsterNum() {
		if(instance != null) {
			return instance.enemyResourceList.Count;
		}
		return -1;
	}
	
	/// <summary>
	/// Subtracts one for the final list entry, which Start adds last as TwetCat. It excludes
	/// TwetCat only while TwetCat stays the last element. The result is 20 after Start and -1
	/// before.
	/// </summary>
	public static int GetTotalMonsterNumWithoutTwetCat() {
		if(instance != null) {
			return instance.enemyResourceList.Count - 1;
		}
		return -1;
	}
	
	/// <summary>
	/// Checks only for a null instance, not the index; with a null instance it returns null.
	/// Callers must pass an index from 0 to GetTotalMonsterNum() - 1, or the List indexer throws
	/// ArgumentOutOfRangeException. Index 0 returns "Enemy/Enemy_Warrior01".
	/// </summary>
	public static string GetMonsterResourcePath(int monsterIndex_p) {
		if (instance != null) {
			return instance.enemyResourceList [monsterIndex_p];
		}
		return null;
	}

	/// <summary>
	/// Private field holding the same (-0.05, 0.05, 0.05) vector that Start writes inline for many
	/// centerPos values; it is not read anywhere in this class.
	/// </summary>
	private Vector3 _centerPos2 = new Vector3(-0.05f, 0.05f, 0.05f);
}
