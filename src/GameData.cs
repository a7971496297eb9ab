/// <summary>
/// Shared enumerations for the status, class and skill values used across the game.
/// </summary>
public class GameData
{
	public enum STATUS
	{
		GAMEPLAY,
		HEROES,
		MONSTER
	}

	public enum CLASS
	{
		WARRIOR,
		ARCHER,
		WIZARD
	}

	public enum SKILL
	{
		MONEY,
		SCORE,
		ADVENTURE,
		CRI,
		EXP,
		CLEAR
	}
}
