/*
 * Covers the heroes tower: browsing it by drag and by previous/next, upgrade and unlock button
 * states, the info popup, unlocking a hero when experience is full, joining a hero into a party
 * slot, upgrading with stones, and buying a hero. Each test seeds prefs, opens the tower with
 * ToHeroes, moves the selection with DragDown or the select buttons, then checks labels, prefs and
 * PlayerInfo. Displayed hero numbers are the index plus one: "No.1" is hero 0, and label "21"
 * pairs with PREF_CHAR20 and PARTY3=20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class HeroesTests
	{
		/// <summary>
		/// Pref lines that unlock hero indexes 0 to 4; tests append them to Game.PLAYED.
		/// </summary>
		const string UNLOCKED_0_TO_4 = "PREF_CHAR0=1\nPREF_CHAR1=1\nPREF_CHAR2=1\nPREF_CHAR3=1\nPREF_CHAR4=1\n";

		/// <summary>
		/// Goes from the board to the heroes tower and waits for the tower to appear before any
		/// label is read.
		/// </summary>
		static void ToHeroes(Game game_p)
		{
			game_p.ToBoard();
			game_p.Do("click btnHeroes");
			game_p.Wait(1.5f);
		}

		/// <summary>four heroes down the tower a drag</summary>
		static void DragDown(Game game_p, int drags_p)
		{
			for (int i = 0; i < drags_p; i++) {
				// Drags btnScreen at its horizontal middle from a quarter to three quarters of its
				// height; the single wait after the loop covers all drags together.
				game_p.Do("drag btnScreen 0.5 0.25 0.5 0.75");
			}
			game_p.Wait(0.5f);
		}

		[Fact]
		public void BrowseTheTowerByDragAndByPreviousAndNext()
		{
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4)) {
				ToHeroes(game);
				// Selection starts at hero 1, and the unlock count 5 matches the five heroes
				// unlocked by UNLOCKED_0_TO_4.
				Assert.Equal("1", game.Label("lblSelectedCharNum"));
				Assert.Equal("5/60", game.Label("lblUnlockCharNums"));
				// Multi-line labels are compared with line feeds turned into a literal
				// backslash-n, so the expected text fits on one line.
				Assert.Equal("Already\\nParty", game.Label("lblJoinParty").Replace("\n", "\\n"));
				Assert.Equal("X1", game.Label("lblUpgradeStone"));

				// One drag moves four heroes, from 1 to 5. Next then jumps to 20, which is locked,
				// and Prev returns to 5.
				DragDown(game, 1);
				Assert.Equal("5", game.Label("lblSelectedCharNum"));
				game.Do("click btnCharSelectNext");
				game.Wait(0.5f);
				Assert.Equal("20", game.Label("lblSelectedCharNum"));
				Assert.Equal("Locked", game.Label("lblJoinParty"));
				Assert.Contains("button UIGamePlay/pnlBottom_Heroes/pnlSelectedCharBtns/btnJoinParty (disabled)", game.Show("btnJoinParty"));
				Assert.Equal(AndroidInAppPurchaseManager.PLACEHOLDER_PRICE, game.Label("lblPrice"));
				game.Do("click btnCharSelectPrev");
				game.Wait(0.5f);
				Assert.Equal("5", game.Label("lblSelectedCharNum"));

				// A longer drag, from three quarters up to near the top edge, scrolls all the way
				// back to hero 1.
				game.Do("drag btnScreen 0.5 0.75 0.5 0.05");
				game.Wait(0.5f);
				Assert.Equal("1", game.Label("lblSelectedCharNum"));
			}
		}

		[Fact]
		public void UpgradeButtonStatesFollowTheSelectedHero()
		{
			// PREF_LEVEL0=2 puts hero 0 at its top level, so upgrading shows Max and its button is
			// disabled.
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4 + "PREF_LEVEL0=2\n")) {
				ToHeroes(game);
				Assert.Equal("Max", game.Label("btnUpgrade/pnlMax"));
				Assert.Contains("button UIGamePlay/pnlBottom_Heroes/pnlSelectedCharBtns/btnUpgrade/btn (disabled)", game.Show("btnUpgrade"));
				// Two drags move eight heroes, from 1 to 9; three Next clicks then move from 9 to
				// 54, which unlocks only at player level 20.
				DragDown(game, 2);
				Assert.Equal("9", game.Label("lblSelectedCharNum"));
				Assert.Equal("Unlock\\nfrom Game", game.Label("lblUnlockLimit").Replace("\n", "\\n"));
				for (int i = 0; i < 3; i++) {
					game.Do("click btnCharSelectNext");
					game.Wait(0.5f);
				}
				Assert.Equal("54", game.Label("lblSelectedCharNum"));
				Assert.Equal("Unlock\\nLv.20", game.Label("lblPrice").Replace("\n", "\\n"));
				Assert.Contains("button UIGamePlay/pnlBottom_Heroes/pnlSelectedCharBtns/btnUpgrade/btn (disabled)", game.Show("btnUpgrade"));
			}
		}

		[Fact]
		public void InfoShowsTheSelectedHeroAndClearsItsNewMark()
		{
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4)) {
				ToHeroes(game);
				// Sets the new mark directly, so the info popup can be checked for clearing it.
				PlayerInfo.instance.SetNewCharMark(0, true);
				game.Do("click btnCharInfo");
				Assert.Equal("No.1", game.Label("UIPopupUnlockChar/lblTitle"));
				Assert.Equal("Hired Warrior", game.Label("UIPopupUnlockChar/lblName"));
				Assert.StartsWith("Lv.1\nDamage 1", game.Label("UIPopupUnlockChar/lblInfo"));
				Assert.True(CameraManager.instance.unlockCamera.enabled);
				Assert.Contains(game.Show("UIPopupUnlockChar"), line => line.StartsWith("model UIPopupUnlockChar/charRoot/Char0"));
				Assert.False(PlayerInfo.instance.IsNewCharMark(0));
				Assert.False(game.IsShown("UIGamePlay/pnlNewCharPrev"));
				game.Wait(0.6f);
				game.Do("click UIPopupUnlockChar/btnClose");
				Assert.False(CameraManager.instance.unlockCamera.enabled);
				Assert.False(game.IsShown("UIPopupUnlockChar/lblTitle"));

				// Five drags reach hero 21 (index 20), which this seed leaves locked, so the info
				// text reads Locked.
				DragDown(game, 5);
				game.Do("click btnCharInfo");
				Assert.Equal("Locked", game.Label("UIPopupUnlockChar/lblInfo"));
			}
		}

		[Fact]
		public void NewHeroWhenTheExperienceIsFullUnlocksARandomHeroAndRaisesTheLevel()
		{
			// EXP=30 counts as full experience here, so the new-hero button is usable and
			// afterwards level 1 and experience 0 are expected.
			using (Game game = new Game(Game.PLAYED + "EXP=30\n")) {
				game.ToBoard();
				game.Do("click UIGamePlay/btnNewHero");
				Assert.Equal("New Hero!", game.Label("UIPopupUnlockChar/lblTitle"));
				Assert.Equal(1, (int)PlayerInfo.instance.level);
				Assert.Equal(0, (int)PlayerInfo.instance.exp);
				Assert.False(game.IsShown("UIGamePlay/btnNewHero"));
				int hero = -1;
				// Keeps the highest unlocked index in the random-unlock range and takes it as the
				// hero just unlocked; it must be 17 or above.
				for (int i = PlayerInfo.RANDOM_UNLOCK_MIN_INDEX; i <= PlayerInfo.RANDOM_UNLOCK_MAX_INDEX0; i++) {
					hero = PlayerInfo.instance.IsUnlockedChar(i) ? i : hero;
				}
				Assert.True(hero >= 17);
				Assert.Equal(CharacterDatas.GetCharName(hero), game.Label("UIPopupUnlockChar/lblName"));
				Assert.StartsWith("Lv.1\nDamage " + CharacterDatas.GetCharData(hero).GetDamage(0), game.Label("UIPopupUnlockChar/lblInfo"));
				Assert.True(PlayerInfo.instance.IsNewCharMark(hero));
				Assert.Equal("1", game.Pref("PREF_CHAR" + hero));
			}
		}

		[Fact]
		public void JoinTheSelectedHeroIntoASlotAndTheSlotsTileUsesItAfterARestartToo()
		{
			// Besides heroes 0 to 4, hero index 20 is unlocked so that it can join the party.
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4 + "PREF_CHAR20=1\n")) {
				ToHeroes(game);
				DragDown(game, 5);
				Assert.Equal("21", game.Label("lblSelectedCharNum"));
				Assert.Equal("Join\\nthe party", game.Label("lblJoinParty").Replace("\n", "\\n"));
				game.Do("click btnJoinParty");
				game.Wait(0.6f);
				// Slot 3 shows its current member first; clicking the slot previews the selected
				// hero's name before Ok commits it.
				Assert.Equal("Aron", game.Label("slotButtons3/lblName"));
				game.Do("click slotButtons3/btn");
				Assert.Equal("Kara", game.Label("slotButtons3/lblName"));
				game.Do("click UIChangeCharacter/btnOk");
				Assert.False(game.IsShown("UIChangeCharacter/btnOk"));
				Assert.Equal("Already\\nParty", game.Label("lblJoinParty").Replace("\n", "\\n"));
				// Joining is stored as the hero index, 20, not the displayed number 21.
				Assert.Equal("20", game.Pref("PARTY3"));

				game.Restart();
				game.ToBoard();
				// Cast<int> flattens Board() so that Contains searches every cell. Swipes cycle
				// left, up, right, up until a cell holds 16, for at most 400 swipes.
				for (int i = 0; i < 400 && !game.Board().Cast<int>().Contains(16); i++) {
					game.Swipe(new[] { "left", "up", "right", "up" }[i % 4]);
				}
				game.Wait(0.5f);
				Assert.Contains(game.Show("GamePlay"), line => line.Contains("/modelBody/Char20 at"));
			}
		}

		[Fact]
		public void JoinRulesLockedSlotsCantBeChosenAndCancelChangesNothing()
		{
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4 + "PREF_CHAR20=1\n")) {
				ToHeroes(game);
				DragDown(game, 5);
				game.Do("click btnJoinParty");
				game.Wait(0.6f);
				// A locked slot still previews the chosen name, but Ok leaves the popup open and
				// commits nothing.
				Assert.Equal("Locked", game.Label("slotButtons5/lblStatus"));
				game.Do("click slotButtons5/btn");
				Assert.Equal("Cody", game.Label("slotButtons5/lblName"));
				game.Do("click UIChangeCharacter/btnOk");
				Assert.True(game.IsShown("UIChangeCharacter/btnOk"));

				game.Do("click slotButtons2/btn");
				// After the second click on slot 2 the name must read Hired Wizard.
				game.Do("click slotButtons2/btn");
				Assert.Equal("Hired Wizard", game.Label("slotButtons2/lblName"));
				game.Do("click slotButtons1/btn");
				game.Do("click UIChangeCharacter/btnCancel");
				Assert.False(game.IsShown("UIChangeCharacter/btnOk"));
				// Cancel closes the popup, slot 1 keeps hero index 1, and the button still offers
				// joining.
				Assert.Equal(1, PlayerInfo.instance.GetPartyCharIndex(1));
				Assert.Equal("Join\\nthe party", game.Label("lblJoinParty").Replace("\n", "\\n"));
			}
			// Slot 3 already holds index 21; joining index 20 there must replace it.
			using (Game game = new Game(Game.PLAYED + "PREF_CHAR0=1\nPREF_CHAR20=1\nPREF_CHAR21=1\nPARTY3=21\n")) {
				ToHeroes(game);
				DragDown(game, 5);
				game.Do("click btnJoinParty");
				game.Wait(0.6f);
				game.Do("click slotButtons3/btn");
				game.Do("click UIChangeCharacter/btnOk");
				Assert.Equal("20", game.Pref("PARTY3"));
			}
		}

		[Fact]
		public void UpgradeForLevelPlusOneStonesUpToTheMaximumAndWithoutStonesTheBuyQuestion()
		{
			// The cost is the stored level plus one: 1 stone at level 0 and 2 at level 1. From 10
			// stones that leaves X9, then X7, and level 2 is the top, so the button ends disabled.
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4)) {
				ToHeroes(game);
				game.Do("click btnUpgrade/btn");
				game.Printed();
				// A second click sent while the level-up popup is open must be refused with a
				// covered-by error in the output.
				PopHeroes.Example.Program.Execute("click btnUpgrade/btn");
				Assert.Contains("error: btnUpgrade/btn is covered by UIPopup/bgCover", game.Printed());
				game.Wait(1.5f);
				Assert.Equal("Level Up!", game.Label("UIPopupUnlockChar/lblTitle"));
				Assert.StartsWith("Lv.2", game.Label("UIPopupUnlockChar/lblInfo"));
				Assert.Equal("X9", game.Label("lblStone"));
				Assert.Equal("X2", game.Label("lblUpgradeStone"));
				game.Do("click UIPopupUnlockChar/btnClose");
				game.Do("click btnUpgrade/btn");
				game.Wait(1.5f);
				Assert.Equal("X7", game.Label("lblStone"));
				Assert.Equal(2, PlayerInfo.instance.GetCharLevel(0));
				Assert.Contains("button UIGamePlay/pnlBottom_Heroes/pnlSelectedCharBtns/btnUpgrade/btn (disabled)", game.Show("btnUpgrade"));
			}

			// With no stones the upgrade asks to buy stones and the level stays 0.
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4 + "STONE=0\n")) {
				ToHeroes(game);
				game.Do("click btnUpgrade/btn");
				game.Wait(0.6f);
				Assert.Equal("TimeStone is not enough. Should Buy?", game.Label("UIPopup/lblText"));
				Assert.Equal(0, PlayerInfo.instance.GetCharLevel(0));
			}
		}

		[Fact]
		public void BuyAHeroTheUnpaidPurchaseFailsAndAPaidOneUnlocksItWithTheNewPopup()
		{
			using (Game game = new Game(Game.PLAYED + UNLOCKED_0_TO_4)) {
				ToHeroes(game);
				game.Do("click btnCharSelectNext");
				game.Wait(0.5f);
				game.Do("drag btnScreen 0.5 0.25 0.5 0.5");
				game.Wait(0.5f);
				// Hero 18 is index 17, which is bought as product hero_17.
				Assert.Equal("18", game.Label("lblSelectedCharNum"));
				game.Do("click btnUpgrade/btn");
				game.Wait(0.5f);
				// Purchases fail unless paid in the test; the failure popup appears and the hero
				// stays locked.
				Assert.Contains("[billing] hero_17 not paid", game.Printed());
				Assert.StartsWith("Purchase Failed\n\nhero_17", game.Label("UIPopup/lblText"));
				Assert.False(PlayerInfo.instance.IsUnlockedChar(17));
				game.Wait(0.6f);
				game.Do("click btnOk");

				// Marks the next purchase as paid, so this second attempt unlocks hero 17 and
				// shows the New Hero popup.
				AndroidInAppPurchaseManager.PayNextPurchaseInTest();
				game.Do("click btnUpgrade/btn");
				game.Wait(0.5f);
				Assert.True(PlayerInfo.instance.IsUnlockedChar(17));
				Assert.Equal("New Hero!", game.Label("UIPopupUnlockChar/lblTitle"));
				Assert.Equal("Hank", game.Label("UIPopupUnlockChar/lblName"));
				Assert.False(game.IsShown("UIPopup/pnlLoading"));
				Assert.Equal("Join\\nthe party", game.Label("lblJoinParty").Replace("\n", "\\n"));
			}
		}
	}
}
