/*
 * Exercises the 4x4 board through the Game driver. Each test starts a fresh world from a prefs
 * text and walks to the board with ToBoard. It then swipes, clicks and waits in simulated seconds
 * before checking board values, labels, prefs and printed lines. Game.Board returns a copy of the
 * [x, z] value array, where 0 is an empty square, so reading it cannot change play. Loops swipe in
 * a fixed cycle under an iteration cap, because the tiles placed depend on the seed, and then
 * assert that the goal was reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class BoardTests
	{
		/// <summary>
		/// Reads row z by x from 0 to 3, so index 0 is the end that a left swipe packs toward, as
		/// the chain check below relies on.
		/// </summary>
		static int[] Row(int[,] board_p, int z_p)
		{
			return Enumerable.Range(0, 4).Select(x => board_p[x, z_p]).ToArray();
		}

		/// <summary>a, a, 2a, then something else</summary>
		static bool IsChain(int[] row_p)
		{
			return row_p[0] > 0 && row_p[0] == row_p[1] && row_p[2] == 2 * row_p[0] && row_p[3] > 0 && row_p[3] != row_p[2];
		}

		[Fact]
		public void SwipesSlideAndMergeTilesScoreUnlockHeroesAndGiveExperienceAndTheBestIsKept()
		{
			// Dispose restores the console, asserts that the engine counted no exceptions and
			// deletes the prefs file, so each test needs its own using block.
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				Assert.Equal(2, game.Tiles());
				int sum = game.Board().Cast<int>().Sum();
				Assert.Equal("SCORE:" + sum, game.Label("lblScore"));

				// Alternates left and up, at most 40 swipes, until some tile reaches 8; the
				// asserts after it check that reaching 8 was what unlocked hero 2.
				for (int i = 0; i < 40 && game.Board().Cast<int>().Max() < 8; i++) {
					game.Swipe(i % 2 == 0 ? "left" : "up");
				}
				Assert.Contains(game.Board().Cast<int>(), v => v >= 8);
				Assert.True(PlayerInfo.instance.IsUnlockedChar(2));
				Assert.True(game.IsShown("UIGamePlay/pnlNewCharPrev"));
				Assert.Equal(3, PlayerInfo.instance.GetUnlockedCharNum());
				Assert.True(PlayerInfo.instance.exp > 0);
				Assert.Contains("[sound] move", game.Printed());
				int best = PlayerInfo.instance.best;
				Assert.Equal("BEST:" + best, game.Label("lblBest"));

				// Restart quits and starts again on the same prefs file with seed 2, so the best
				// score can only have come back from the saved file.
				game.Restart();
				game.ToBoard();
				Assert.Equal(best, (int)PlayerInfo.instance.best);
			}
		}

		[Fact]
		public void BoardRuleMergesATileOnceAMoveAddsNoTileWhenNothingMovesAndTurnsSwipesByTheMapAngle()
		{
			using (Game game = new Game(Game.PLAYED, 5)) {
				game.ToBoard();
				bool isChecked = false;
				for (int i = 0; i < 400 && !isChecked; i++) {
					int[,] before = game.Board();
					// FirstOrDefault gives 0 when no row is a chain, so row z is tested again
					// before it is trusted.
					int z = Enumerable.Range(0, 4).FirstOrDefault(r => IsChain(Row(before, r)));
					if (IsChain(Row(before, z))) {
						// a, a, 2a: the new 2a does not merge again
						int a = Row(before, z)[0];
						game.Swipe("left");
						Assert.Equal(new[] { 2 * a, 2 * a }, Row(game.Board(), z).Take(2).ToArray());
						isChecked = true;
					}
					else {
						// Cycles left, down, right, down, at most 400 times, until some row forms
						// a chain.
						game.Swipe(new[] { "left", "down", "right", "down" }[i % 4]);
					}
				}
				Assert.True(isChecked);
			}

			// Swipes left until one swipe changes nothing; the board is then stuck for left
			// swipes, so one more must change nothing.
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				game.Swipe("left");
				int[,] before;
				do {
					before = game.Board();
					game.Swipe("left");
				} while (!before.Cast<int>().SequenceEqual(game.Board().Cast<int>()));
				// Discards what was printed so far, so only the last swipe's output is checked for
				// the move sound.
				game.Printed();
				game.Swipe("left");
				Assert.Equal(before.Cast<int>(), game.Board().Cast<int>());
				Assert.DoesNotContain("[sound] move", game.Printed());

				// map rotation on: a swipe up and to the right runs along the board's x axis
				PlayerInfo.instance.SetMapAngleRotateOff(false);
				game.Do("drag UIGamePlay/btnScreen 0.3 0.3 0.6 0.47");
				game.Wait(0.5f);
				int[,] after = game.Board();
				// After a right slide, a row that is not full has its tiles packed toward x = 3
				// and an empty square at x = 0; a full row may not move at all.
				Assert.True(Enumerable.Range(0, 4).All(r => Row(after, r)[0] == 0 || Row(after, r).All(v => v > 0)), "tiles slid right");
			}
		}

		[Fact]
		public void GameOverWhenNoSquareIsEmptyAndNoNeighboursAreEqualThenRestartFromThePopup()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				game.PlayToGameOver();
				int[,] board = game.Board();
				Assert.Equal(16, game.Tiles());
				// Together with 16 tiles, no equal neighbour along x or z means that no swipe can
				// merge or move anything.
				for (int x = 0; x < 4; x++) {
					for (int z = 0; z < 4; z++) {
						Assert.False(x < 3 && board[x, z] == board[x + 1, z]);
						Assert.False(z < 3 && board[x, z] == board[x, z + 1]);
					}
				}
				// A first game over counts one play in the saved prefs.
				Assert.Equal("1", game.Pref("PLAY_COUNT"));
				Assert.Equal(game.Label("UIGamePlay/lblScore"), "SCORE:" + game.Label("UIPopupGameOver/lblScore"));

				game.Do("click UIPopupGameOver/btnRestart");
				game.Wait(1.5f);
				Assert.False(game.IsShown("UIPopupGameOver/btnRestart"));
				Assert.Equal(2, game.Tiles());
				Assert.Equal("SCORE:" + game.Board().Cast<int>().Sum(), game.Label("lblScore"));
			}
		}

		[Fact]
		public void EveryThirdGameOverShowsAnAdBeforeThePopup()
		{
			// PLAY_COUNT starts at 2, so this game over is the third one, the one that shows an
			// ad.
			using (Game game = new Game(Game.PLAYED + "PLAY_COUNT=2\n")) {
				game.ToBoard();
				game.PlayToGameOver();
				string printed = game.Printed();
				Assert.Contains("[ad] playing defaultZone", printed);
				Assert.Contains("[ad] finished", printed);
			}
		}

		[Fact]
		public void RestartButtonAsksThenEmptiesTheBoard()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				for (int i = 0; i < 6; i++) {
					game.Swipe(i % 2 == 0 ? "left" : "up");
				}
				// Six swipes first, so that the restart has a changed board and an undoable move
				// to clear.
				game.Do("click btnRestart");
				game.Wait(0.6f);
				Assert.Equal("Should restart?", game.Label("UIPopup/lblText"));
				game.Do("click btnYes");
				game.Wait(1.5f);
				Assert.Equal(2, game.Tiles());
				Assert.Equal(game.Board().Cast<int>().Sum(), (int)PlayerInfo.instance.score);
				Assert.False(GamePlay.instance.IsUndoable());
			}
		}

		[Fact]
		public void UndoForOneStonePutsTheBoardAndScoreBackOnceAMove()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				// Undo on an untouched board: the yes spends no stone, as X10 shows.
				game.Do("click btnUndo");
				game.Wait(0.6f);
				game.Do("click btnYes");
				Assert.Equal("X10", game.Label("lblStone"));

				game.Swipe("left");
				game.Swipe("up");
				int[,] before = game.Board();
				int score = PlayerInfo.instance.score;
				game.Swipe("right");
				game.Do("click btnUndo");
				game.Wait(0.6f);
				Assert.Equal("Do you want to use one of the TimeStone?", game.Label("UIPopup/lblText"));
				game.Do("click btnYes");
				game.Wait(0.5f);
				Assert.Equal(before.Cast<int>(), game.Board().Cast<int>());
				Assert.Equal(score, (int)PlayerInfo.instance.score);
				Assert.Equal("X9", game.Label("lblStone"));

				// A second undo straight after an undo spends nothing either: one undo for each
				// move.
				game.Do("click btnUndo");
				game.Wait(0.6f);
				game.Do("click btnYes");
				Assert.Equal("X9", game.Label("lblStone"));
			}
		}

		[Fact]
		public void UndoWithoutStonesAsksToBuyTheUnpaidPurchaseFailsAndAPaidOneGivesTenStones()
		{
			// No stones, so undo offers to buy; the first purchase is left unpaid and must fail.
			using (Game game = new Game(Game.PLAYED + "STONE=0\n")) {
				game.ToBoard();
				game.Swipe("left");
				game.Do("click btnUndo");
				game.Wait(0.6f);
				Assert.Equal("TimeStone is not enough. Should Buy?", game.Label("UIPopup/lblText"));
				Assert.True(game.IsShown("UIPopup/pnlIcon"));
				game.Do("click btnYes");
				game.Wait(0.3f);
				Assert.True(game.IsShown("UIPopup/pnlLoading"));
				game.Wait(1f);
				Assert.Contains("[billing] stone_normal not paid", game.Printed());
				Assert.StartsWith("Purchase Failed", game.Label("UIPopup/lblText"));
				Assert.True(game.IsShown("UIPopup/btnOk"));
				Assert.False(game.IsShown("UIPopup/pnlLoading"));
				game.Wait(0.6f);
				game.Do("click btnOk");
				Assert.False(game.IsShown("UIPopup/lblText"));
				Assert.Equal("X0", game.Label("lblStone"));

				// Only the next purchase is marked paid; the stones it gives arrive with the
				// reward box.
				AndroidInAppPurchaseManager.PayNextPurchaseInTest();
				game.Do("click btnUndo");
				game.Wait(0.6f);
				game.Do("click btnYes");
				game.Wait(1.5f);
				Assert.Contains("[billing] stone_normal consumed", game.Printed());
				Assert.Equal(10, (int)PlayerInfo.instance.stone);
				Assert.False(game.IsShown("UIPopup/lblText"));
				Assert.True(game.IsShown("UIPopupBox/rewardStone"));
			}
		}

		[Fact]
		public void PopupsWaitTheirTurnAndCloseDropsTheWaitingOnes()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				bool isYes = false;
				// Three opens in a row: only the first is shown and the others wait in order.
				UIPopup.Open("first", () => isYes = true, null);
				UIPopup.Open("second", null, "button:ok");
				UIPopup.Open("third", null, "button:ok");
				game.Wait(0.6f);
				Assert.Equal("first", game.Label("UIPopup/lblText"));
				game.Do("click btnYes");
				Assert.True(isYes);
				Assert.Equal("second", game.Label("UIPopup/lblText"));
				// Closing drops the waiting third popup, so a later open shows at once.
				UIPopup.PopupClose();
				Assert.False(game.IsShown("UIPopup/lblText"));
				UIPopup.Open("fourth", null, "button:ok");
				Assert.Equal("fourth", game.Label("UIPopup/lblText"));
			}
		}
	}
}
