/*
 * Holds one character's stats and icon settings, and computes level-scaled damage, experience,
 * score bonus and critical values from the base fields.
 */
using UnityEngine;

public class CharacterData
{
	public GameData.CLASS charClass;
	public GameData.SKILL skill;
	public float skillValue;
	public string resource;
	public string name;
	public float damage = 1.0f;
	public float criticalPercent = 1.0f;
	public int exp = 1;
	public float scoreBonusRate = 1.0f;
	public Vector3 centerPos;
	public int skillEffect;
	public GameData.CLASS[] combo = { GameData.CLASS.WIZARD, GameData.CLASS.ARCHER, GameData.CLASS.WARRIOR };
	public int iconType;
	public string iconName;

	public CharacterData ()
	{
		
	}

	public float GetDamage (int level_p)
	{
		// Each level adds half the base and the total is floored, e.g. damage 1.0 at level 2 gives
		// floor(1 + 2 * 0.5) = 2.
		return Mathf.Floor (damage + level_p * (damage * 0.5f));
	}

	public int GetExp (int level_p)
	{
		// Half of exp is floored before scaling, so the default exp of 1 never grows with level.
		return exp + level_p * Mathf.FloorToInt (exp * 0.5f);
	}

	public float GetScoreBonus (int level_p)
	{
		return Mathf.Floor (scoreBonusRate + level_p * (scoreBonusRate * 0.5f));
	}

	public float GetCritical (int level_p)
	{
		// Critical grows by 20% of its base per level.
		return Mathf.Floor (criticalPercent + level_p * (criticalPercent * 0.2f));
	}

	public string GetClassIconSpriteName ()
	{
		switch (charClass) {
		case GameData.CLASS.WARRIOR:
			return "icon_warrior";
		case GameData.CLASS.ARCHER:
			return "icon_archer";
		case GameData.CLASS.WIZARD:
			return "icon_wizard";
		}
		// Any other class falls back to the warrior icon.
		return "icon_warrior";
	}
}
