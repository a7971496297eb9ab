/*
 * Covers the monster screen: the party hitting the monster, combo scaling, skills and their
 * cooldowns, the ad skill, clearing a monster, the last monster, offline damage and the monster
 * book. Damage is read from the MONSTER_DAMAGE pref and compared before and after waits, with
 * MonsterEncounter and PlayerInfo checked directly where the screen alone cannot show the state.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class MonsterTests
	{
		/// <summary>
		/// Unlocks hero indexes 0 to 4 and 20, the heroes these monster tests rely on.
		/// </summary>
		const string PARTY = "PREF_CHAR0=1\nPREF_CHAR1=1\nPREF_CHAR2=1\nPREF_CHAR3=1\nPREF_CHAR4=1\nPREF_CHAR20=1\n";

		static void ToMonster(Game game_p)
		{
			game_p.ToBoard();
			game_p.Do("click btnMonster");
			game_p.Wait(1.5f);
		}

		/// <summary>the next run, just as the board's scene has started</summary>
		static void StartAgainToGamePlay(Game game_p)
		{
			game_p.StartAgain();
			game_p.Wait(8f);
			game_p.Do("click btnScreen");
			while (EngineHost.loadedSceneName != "GamePlay") {
				game_p.Wait(0.1f);
			}
			game_p.Wait(0.1f);
		}

		/// <summary>
		/// Parses the stored total damage; long.Parse throws if the pref is missing.
		/// </summary>
		static long Damage(Game game_p)
		{
			return long.Parse(game_p.Pref("MONSTER_DAMAGE"));
		}

		[Fact]
		public void ThePartyDropsOntoTheMonsterAndEachHitLowersItsHealth()
		{
			using (Game game = new Game(Game.PLAYED + PARTY)) {
				ToMonster(game);
				Assert.Equal("DPS:" + PlayerInfo.instance.GetDPS(), game.Label("lblDps"));
				long damage = Damage(game);
				int hits = MonsterEncounter.instance.hitCount;
				game.Wait(10f);
				// Ten seconds must give more than 20 new hits and more total damage.
				Assert.True(MonsterEncounter.instance.hitCount > hits + 20);
				Assert.True(Damage(game) > damage);
				// The health label is 10000 minus the total damage, formatted with group
				// separators for the current culture: 1,234 damage reads "8,766" under an English
				// culture.
				Assert.Equal(string.Format("{0:N0}", 10000 - Damage(game)), game.Label("lblMonsterHealth"));
				// Damage numbers may be drawn in either of two reds, so either prefix passes.
				Assert.Contains(game.Show("UIGamePlay"), line => line.Contains("lblNumber: [FF0000]-") || line.Contains("lblNumber: [990000]-"));
				Assert.Contains("[sound] monster_damage0", game.Printed());

				// A tap on the screen is itself a hit, with its own sound and hit effect.
				game.Do("click btnScreen");
				Assert.Contains("[sound] monster_damage1", game.Printed());
				Assert.True(UIGamePlay.instance.monsterHitEff.isPlaying);
			}
		}

		[Fact]
		public void ComboScaleCountsTheLastHitsClassesInTheHerosComboOrderUpToItsLevel()
		{
			using (Game game = new Game(Game.PLAYED + PARTY)) {
				game.ToBoard();
				MonsterEncounter encounter = MonsterEncounter.instance;
				GameData.CLASS[] combo = { GameData.CLASS.WIZARD, GameData.CLASS.ARCHER, GameData.CLASS.WARRIOR };
				// History is cleared first so the empty case gives scale 1 whatever earlier hits
				// left behind.
				encounter.charHitClassHistory.Clear();
				Assert.Equal(1, encounter.GetComboScale(combo, 2));
				encounter.AddCharClassHistory(GameData.CLASS.ARCHER);
				encounter.AddCharClassHistory(GameData.CLASS.WARRIOR);
				encounter.AddCharClassHistory(GameData.CLASS.ARCHER);
				encounter.AddCharClassHistory(GameData.CLASS.WIZARD);
				// Four adds leave three entries, so the history keeps only a bounded number of
				// recent hits.
				Assert.Equal(3, encounter.charHitClassHistory.Count);
				// With the recent hits matching the combo, level 0 expects 2 and level 2 expects
				// 4. The extra WARRIOR that follows breaks the match back to 1.
				Assert.Equal(2, encounter.GetComboScale(combo, 0));
				Assert.Equal(4, encounter.GetComboScale(combo, 2));
				encounter.AddCharClassHistory(GameData.CLASS.WARRIOR);
				Assert.Equal(1, encounter.GetComboScale(combo, 2));
			}
		}

		[Fact]
		public void ALockedSkillNamesItsHeroAnUnlockedOneDamagesThenCountsDownItsCooldown()
		{
			using (Game game = new Game(Game.PLAYED + PARTY)) {
				ToMonster(game);
				game.Do("click btnSkills1");
				game.Wait(0.6f);
				Assert.Equal("You need \"Xena\"", game.Label("UIPopup/lblText"));
				// A locked skill names the hero it needs and shows that hero's icon.
				Assert.Equal("Warrior11", UIPopup.instance.pnlIcon.spriteName);
				game.Do("click btnOk");

				long damage = Damage(game);
				int hits = MonsterEncounter.instance.hitCount;
				game.Do("click btnSkills0");
				game.Wait(1.5f);
				// The skill must add at least 100 beyond one per regular hit made during the same
				// wait.
				Assert.True(Damage(game) - damage >= 100 + (MonsterEncounter.instance.hitCount - hits));
				// The cooldown label must read 1:58 or 1:59 just after use, with the progress bar
				// nearly full.
				Assert.Matches("^1:5[89]$", game.Label("lblSkillsLeftSec0"));
				Assert.True(UIGamePlay.instance.pgbSkills[0].value > 0.95f);
				Assert.True(CameraManager.instance.shakerMainCamera != null);

				damage = Damage(game);
				hits = MonsterEncounter.instance.hitCount;
				// A second use during the cooldown must not add the skill's 100.
				game.Do("click btnSkills0");
				game.Wait(1.5f);
				Assert.True(Damage(game) - damage < 100);
			}
		}

		[Fact]
		public void ASkillIsReadyAgainWhenItsCooldownHasPassed()
		{
			// NEXTSKILL0 is a tick count; DateTime ticks are 100 ns, so 30000000 is 3 seconds from
			// now.
			using (Game game = new Game(Game.PLAYED + PARTY + "NEXTSKILL0=" + (DateTime.Now.Ticks + 30000000L) + "\n")) {
				ToMonster(game);
				Assert.True(game.IsShown("lblSkillsLeftSec0"));
				Assert.False(PlayerInfo.instance.IsSkillReady(0));
				// A real-time sleep is used because the cooldown is set against the wall clock,
				// not the game's Wait.
				System.Threading.Thread.Sleep(3000);
				game.Wait(0.2f);
				Assert.True(PlayerInfo.instance.IsSkillReady(0));
				Assert.False(game.IsShown("lblSkillsLeftSec0"));
				Assert.Equal(0f, UIGamePlay.instance.pgbSkills[0].value);
			}
		}

		[Fact]
		public void TheAdSkillAsksOnceThenAfterTheAdEveryDropHitsHarderFor100Seconds()
		{
			using (Game game = new Game(Game.PLAYED + PARTY)) {
				ToMonster(game);
				game.Do("click btnSkills5");
				game.Wait(0.6f);
				Assert.StartsWith("After seeing the ad", game.Label("UIPopup/lblText"));
				game.Do("click btnYes");
				// Accepting stores USED_SKILL_AD as 100, before the ad finishes and the fever
				// shows.
				Assert.Equal("100", game.Pref("USED_SKILL_AD"));
				Assert.False(game.IsShown("pnlFever"));
				game.Wait(3.5f);
				Assert.Contains("[ad] finished", game.Printed());
				Assert.True(MonsterEncounter.instance.IsAdSkill());
				Assert.True(game.IsShown("pnlFever"));
				Assert.True(MonsterEncounter.instance.effSkills[13].isPlaying);
				// 101 seconds outlasts the 100-second boost, after which the fever panel and its
				// effect must be gone.
				game.Wait(101f);
				Assert.False(game.IsShown("pnlFever"));
				Assert.False(MonsterEncounter.instance.effSkills[13].isPlaying);
			}
		}

		[Fact]
		public void TheAdSkillSaysSorryWhenNoAdIsReady()
		{
			// The ad skill is already used and an ad is due; the board's ad button is pressed
			// before returning to the monster.
			using (Game game = new Game(Game.PLAYED + PARTY + "USED_SKILL_AD=100\nNEXTAD=1\n")) {
				ToMonster(game);
				game.Do("click btnGame");
				game.Wait(1f);
				game.Do("click UIGamePlay/btnAds");
				game.Do("click btnMonster");
				game.Wait(1f);
				game.Do("click btnSkills5");
				game.Wait(0.6f);
				Assert.StartsWith("Sorry..", game.Label("UIPopup/lblText"));
				// When no ad is ready the skill stays ready for later.
				Assert.True(PlayerInfo.instance.IsSkillReady(5));
			}
		}

		[Fact]
		public void TheLastAttackClearsTheMonsterAndTheNextOneDropsIn()
		{
			// 20000 damage exceeds the 10000 health, and the health label must read 0.
			using (Game game = new Game(Game.PLAYED + PARTY + "MONSTER_DAMAGE=20000\n")) {
				ToMonster(game);
				Assert.Equal("0", game.Label("lblMonsterHealth"));
				game.Do("click btnMonsterLastAttack");
				Assert.False(game.IsShown("btnMonsterLastAttack"));
				game.Wait(3f);
				// Clearing advances the MONSTER pref to 1, loads Monster1, unlocks an achievement
				// and gives one stone, 11 in all.
				Assert.Equal("1", game.Pref("MONSTER"));
				Assert.Equal("LEVEL 1", game.Label("lblMonsterLevel"));
				Assert.Contains(game.Show("MonsterEncounter/monster"), line => line.StartsWith("model MonsterEncounter/monster/modelBody/Monster1"));
				Assert.Contains("[google play] achievement unlocked: achievement_monster_level_0_clear", game.Printed());
				Assert.Equal(11, (int)PlayerInfo.instance.stone);
				Assert.True(game.IsShown("UIPopupBox/rewardStone"));
			}
		}

		[Fact]
		public void TheLastMonsterTakesNoDamageAndTypesSeeYouNextUpdate()
		{
			using (Game game = new Game(Game.PLAYED + PARTY + "MONSTER=20\n")) {
				ToMonster(game);
				game.Wait(5f);
				// MONSTER=20 is the last monster, so its stored damage stays 0 after five seconds
				// and the last attack is hidden.
				Assert.Equal("0", game.Pref("MONSTER_DAMAGE"));
				Assert.Equal("Locked", game.Label("lblMonsterLevel"));
				Assert.StartsWith(game.Label("lblMonsterHealth"), "See you next update!");
				Assert.False(game.IsShown("btnMonsterLastAttack"));
			}
		}

		[Fact]
		public void OfflineDamageIsTheElapsedSecondsTimesTheKeptDpsAtMost10000()
		{
			using (Game game = new Game(Game.PLAYED + PARTY)) {
				game.ToBoard();
				float dps = PlayerInfo.instance.GetDPS();
				game.Do("quit");
				long damage = Damage(game);
				// Quit stores the party DPS as an invariant-culture float for offline damage.
				Assert.Equal(dps, float.Parse(game.Pref("PAUSEDPS"), CultureInfo.InvariantCulture));
				// Appends a pause time 1000 seconds ago (1000 times 10,000,000 ticks); on the next
				// start the damage must rise by 1000 to 1001 times the kept DPS, and PAUSETIME is
				// removed.
				File.AppendAllText(game.prefsPath, "PAUSETIME=" + (DateTime.Now.Ticks - 1000 * 10000000L) + "\n");
				StartAgainToGamePlay(game);
				Assert.InRange(Damage(game) - damage, (long)(1000 * dps), (long)(1001 * dps));
				Assert.Null(game.Pref("PAUSETIME"));

				game.Do("quit");
				damage = Damage(game);
				// 100000 seconds offline would exceed the cap, so exactly 10000 is added.
				File.AppendAllText(game.prefsPath, "PAUSETIME=" + (DateTime.Now.Ticks - 100000 * 10000000L) + "\n");
				StartAgainToGamePlay(game);
				Assert.Equal(10000, Damage(game) - damage);
			}
		}

		[Fact]
		public void TheMonsterBookListsTheMonstersAndAClearedOnesScreenshotShares()
		{
			// MONSTER=2 makes Monster1 cleared, Monster2 current and Monster3 locked.
			using (Game game = new Game(Game.PLAYED + PARTY + "MONSTER=2\n")) {
				ToMonster(game);
				game.Do("click btnMonsterBook");
				game.Wait(0.6f);
				Assert.Equal(CharacterDatas.GetTotalMonsterNumWithoutTwetCat(), UIMonsterBook.instance.monsterButtons.Count);
				Assert.True(game.IsShown("Monster1/lblClear"));
				Assert.False(game.IsShown("Monster2/lblClear"));
				Assert.Equal("Locked", game.Label("Monster3/lblStatus"));
				Assert.Equal("Warrior04", UIMonsterBook.instance.monsterButtons[3].pnlIcon.spriteName);

				// An uncleared monster opens no screenshot; a cleared one shows its model, level
				// text and share studio.
				game.Do("click Monster2/btn");
				Assert.False(game.IsShown("pnlScreenShot"));
				game.Do("click Monster1/btn");
				Assert.True(game.IsShown("pnlScreenShot"));
				Assert.Contains(game.Show("pnlScreenShot"), line => line.StartsWith("model UIMonsterBook/pnlScreenShot/monsterChar/Monster1"));
				Assert.Contains("text UIMonsterBook/pnlScreenShot/monsterShareTextMesh: Monster\\nLv.1", game.Show("pnlScreenShot"));
				Assert.True(CameraManager.instance.shareStudios[1].activeSelf);
				game.Printed();
				game.Do("click btnShare");
				Assert.Contains("[share] Pop! Heroes: I beat Monster Lv.1 in Pop! Heroes! (picture", game.Printed());
				// Closing must unload the screenshot model and turn the share studio off.
				game.Do("click btnScreenShotClose");
				game.Wait(0.1f);
				Assert.False(game.IsShown("pnlScreenShot"));
				Assert.Null(UIMonsterBook.instance.monsterCharLoaded);
				Assert.False(CameraManager.instance.shareStudios[1].activeSelf);
			}
		}
	}
}
