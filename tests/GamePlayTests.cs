/*
 * Drives the board scene end to end through the Game driver, covering the first-run tutorial, the
 * gift and rewarded-ad buttons, and the prefs and notifications around pause and resume. Each test
 * builds its own Game in a using block, seeds it with KEY=VALUE pref lines where needed, steps it
 * with Do commands and Wait, and checks labels, visibility, prefs and the Printed log.
 */
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class GamePlayTests
	{
		[Fact]
		public void TutorialOnTheFirstPlayThenTheGameStartsByItself()
		{
			using (Game game = new Game()) {
				game.ToGamePlay();
				// The board must hold no tiles while the tutorial is open and exactly two once its
				// last page is passed.
				Assert.Equal(0, game.Tiles());
				Assert.StartsWith("Swipe", game.Label("UIPopupTutorial/pages0"));
				game.Do("click btnNext");
				game.Wait(0.6f);
				game.Do("click btnNext");
				game.Wait(0.6f);
				Assert.True(game.IsShown("UIPopupTutorial/pages2"));
				game.Do("click btnNext");
				Assert.False(game.IsShown("UIPopupTutorial/btnNext"));
				Assert.True(game.IsShown("UIGamePlay/pnlTutorialButtonInfos"));
				Assert.Equal(2, game.Tiles());
				Assert.Contains("[sound] bgm0", game.Printed());

				// The second run on the same Game must skip the tutorial and start with two tiles.
				game.Restart();
				game.ToGamePlay();
				Assert.False(game.IsShown("UIPopupTutorial/btnNext"));
				Assert.Equal(2, game.Tiles());
			}
		}

		[Fact]
		public void GiftButtonWhenTheGiftIsDueOpensTheBoxWithStonesOrExperience()
		{
			using (Game game = new Game(Game.PLAYED + "NEXTGIFT=1\n")) {
				game.ToBoard();
				game.Do("click UIGamePlay/btnGift");
				Assert.False(game.IsShown("UIGamePlay/btnGift"));
				Assert.Equal("0", game.Pref("NEXTGIFT"));
				game.Wait(2.5f);
				Assert.Contains("[sound] reward_box", game.Printed());
				// The box gives either stones or experience, so each check accepts either outcome:
				// 11 stones, or a shown value with experience above zero.
				Assert.True(PlayerInfo.instance.stone == 11 || game.IsShown("UIPopupBox/lblValue"));
				Assert.True(PlayerInfo.instance.stone == 11 || PlayerInfo.instance.exp > 0);
			}
		}

		[Fact]
		public void RewardedAdButtonPlaysTheAdThenOneStoneComesInTheBox()
		{
			using (Game game = new Game(Game.PLAYED + "NEXTAD=1\n")) {
				game.ToBoard();
				game.Do("click UIGamePlay/btnAds");
				Assert.False(game.IsShown("UIGamePlay/btnAds"));
				game.Wait(4f);
				Assert.Contains("[ad] playing rewardedVideoZone", game.Printed());
				Assert.Equal(11, (int)PlayerInfo.instance.stone);
				Assert.True(game.IsShown("UIPopupBox/rewardStone"));
			}
		}

		[Fact]
		public void PauseKeepsThePauseDataAndSetsTheGiftNotificationResumeClearsThem()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				// The result is thrown away so that the check after pause looks at what pause
				// printed.
				game.Printed();
				game.Do("pause");
				Assert.NotNull(game.Pref("PAUSETIME"));
				Assert.Contains("[notification] in 1439", game.Printed());
				game.Do("resume");
				Assert.Null(game.Pref("PAUSETIME"));
				Assert.Contains("[notification] all cancelled", game.Printed());
			}
		}
	}
}
