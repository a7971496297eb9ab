/*
 * Covers the options popup, restoring purchases and the special order. Settings are toggled and
 * then checked after a Restart, both in their labels and in effects such as camera angle and
 * printed sound or notification lines. The special-order tests read the offered hero from the
 * popup text and check the wait stored in NEXTSPECIALORDER.
 */
using System;
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class OptionTests
	{
		static void OpenOptions(Game game_p)
		{
			game_p.Do("click btnOption");
			game_p.Wait(0.6f);
		}

		[Fact]
		public void EachSettingSwitchesShowsItsStateAndIsKeptAcrossRuns()
		{
			// Seeds prefs without Game.PLAYED, starting with 10 stones. With map rotation on, the
			// camera's y angle is 45; turning it off makes it 0.
			using (Game game = new Game("IS_FIRST_PLAY=100\nSTONE=10\n")) {
				game.ToBoard();
				Assert.Equal(45f, CameraManager.instance.transform.localEulerAngles.y);
				OpenOptions(game);
				Assert.Equal("Sound On", game.Label("lblSound"));
				game.Do("click btnSound");
				game.Do("click btnMusic");
				game.Do("click btnNotification");
				game.Do("click btnMapRotate");
				Assert.Equal("Sound Off", game.Label("lblSound"));
				Assert.Equal("Music Off", game.Label("lblMusic"));
				Assert.Equal("Notification Off", game.Label("lblNotification"));
				Assert.Equal("Map Rotation Off", game.Label("lblMapRotate"));
				Assert.Equal(0f, CameraManager.instance.transform.localEulerAngles.y);
				game.Do("click UIPopupOption/btnClose");
				game.Printed();
				game.Swipe("left");
				game.Do("pause");
				// With sound and notifications off, a swipe and a pause must print no sound lines
				// and no scheduled notification.
				string printed = game.Printed();
				Assert.DoesNotContain("[sound]", printed);
				Assert.DoesNotContain("[notification] in", printed);

				game.Restart();
				game.ToBoard();
				// Settings must survive Restart: still silent, still unrotated, and sound still
				// off.
				Assert.DoesNotContain("[sound]", game.Printed());
				Assert.Equal(0f, CameraManager.instance.transform.localEulerAngles.y);
				OpenOptions(game);
				Assert.Equal("Sound Off", game.Label("lblSound"));
				Assert.Equal("Map Rotation Off", game.Label("lblMapRotate"));
				game.Do("click btnMusic");
				Assert.Equal("Music On", game.Label("lblMusic"));
				Assert.Contains("[sound] bgm0 (loop)", game.Printed());

				// After the music is stopped from outside, toggling it off and on again must
				// restart it at volume 0.5 within 2 seconds.
				AudioManager.StopBGM();
				game.Wait(0.3f);
				game.Do("click btnMusic");
				game.Do("click btnMusic");
				game.Wait(2f);
				AudioSource bgm = PopHeroes.Example.Screen.Find("AudioManager/bgmSource", out _).GetComponent<AudioSource>();
				Assert.True(bgm.isPlaying);
				Assert.Equal(0.5f, bgm.volume);
			}
		}

		[Fact]
		public void RestorePurchasesUnlocksOnlyOwnedHeroes()
		{
			using (Game game = new Game(Game.PLAYED)) {
				game.ToBoard();
				OpenOptions(game);
				// Restoring with nothing new bought must leave the unlocked count unchanged.
				int unlocked = PlayerInfo.instance.GetUnlockedCharNum();
				game.Do("click btnRestore");
				Assert.Equal(unlocked, PlayerInfo.instance.GetUnlockedCharNum());

				AndroidInAppPurchaseManager.PayNextPurchaseInTest();
				SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("hero_30");
				game.Wait(0.1f);
				// Clears hero 30 locally after paying for hero_30, so restore must bring back hero
				// 30 but not hero 31.
				PlayerInfo.instance.characters[30] = false;
				game.Do("click btnRestore");
				Assert.True(PlayerInfo.instance.IsUnlockedChar(30));
				Assert.False(PlayerInfo.instance.IsUnlockedChar(31));
			}
		}

		[Fact]
		public void SpecialOrderOffersAHeroToBuyWithBonusStonesThenTheNextWaitBegins()
		{
			using (Game game = new Game(Game.PLAYED + "NEXTSPECIALORDER=1\n")) {
				game.ToBoard();
				Assert.True(game.IsShown("btnSpecialOrder"));
				// A fresh order counts down from one hour, so the label reads 1:00:00 or a few
				// seconds under.
				Assert.Matches("^(1:00:00|59:5[0-9])$", game.Label("lblSpecialOrderLeftSec"));
				string sprite = UIGamePlay.instance.pnlSpecialOrderChar.spriteName;
				game.Do("click btnSpecialOrder");
				game.Wait(0.6f);
				string text = game.Label("UIPopup/lblText");
				Assert.StartsWith("Should buy \"", text);
				Assert.EndsWith("\" and bonus TimeStone(+3)?", text);
				int hero = -1;
				// Finds which hero from index 17 to 44 the text names; its icon must match the
				// sprite shown on the button.
				for (int i = 17; i <= 44; i++) {
					hero = text.Contains("\"" + CharacterDatas.GetCharName(i) + "\"") ? i : hero;
				}
				Assert.Equal(CharacterDatas.GetCharData(hero).iconName, sprite);
				game.Do("click btnYes");
				game.Wait(0.5f);
				Assert.Contains("[billing] hero_" + hero + " not paid", game.Printed());
				Assert.False(game.IsShown("btnSpecialOrder"));
				// After the unpaid buy the button hides, the next order is more than 17 hours away
				// in ticks, and no bonus stones arrive.
				Assert.True(long.Parse(game.Pref("NEXTSPECIALORDER")) > DateTime.Now.Ticks + 17 * 3600 * 10000000L);
				Assert.Equal(10, (int)PlayerInfo.instance.stone);
			}
		}

		[Fact]
		public void SpecialOrderTimeCountsOnTheBoardOnlyAndExpires()
		{
			using (Game game = new Game(Game.PLAYED + "NEXTSPECIALORDER=1\n")) {
				game.ToBoard();
				game.Do("click btnHeroes");
				float viewSec = PlayerInfo.instance.viewSecSpecialOrder;
				game.Wait(5f);
				// The viewed time must not grow while the heroes screen is open.
				Assert.Equal(viewSec, (float)PlayerInfo.instance.viewSecSpecialOrder);
				game.Do("click btnGame");
				game.Wait(1f);
				// Setting the viewed time one second short of the end lets it expire after
				// returning to the board; the next order is then more than 5 hours away.
				PlayerInfo.instance.viewSecSpecialOrder = PlayerInfo.SALE_SEC_END - 1;
				game.Wait(1.5f);
				Assert.False(game.IsShown("btnSpecialOrder"));
				Assert.True(long.Parse(game.Pref("NEXTSPECIALORDER")) > DateTime.Now.Ticks + 5 * 3600 * 10000000L);
			}
		}
	}
}
