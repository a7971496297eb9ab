/*
 * Covers start-up from the splash through the title to the board: the service connections and logo
 * sound, muted start-up, and the title tap, which works only after the fade-in. Each test runs a
 * fresh Game and checks the loaded scene and printed lines after fixed waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace PopHeroes.Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashSpinsUntilTheServicesAreReadyThenPlaysTheLogoAndLoadsTitle()
		{
			using (Game game = new Game()) {
				game.Wait(0.5f);
				Assert.Equal("Init", EngineHost.loadedSceneName);
				game.Wait(7.5f);
				string printed = game.Printed();
				// The play-services connection must be printed before the logo sound, and the
				// store must report 44 products.
				Assert.True(printed.IndexOf("[google play] connected") < printed.IndexOf("[sound] logo"));
				Assert.Contains("[billing] store loaded: 44 products", printed);
				Assert.Equal("Title", EngineHost.loadedSceneName);
			}
		}

		[Fact]
		public void SplashIsSilentWhenSoundIsMuted()
		{
			using (Game game = new Game("SOUND_MUTE=1\n")) {
				game.Wait(8f);
				Assert.Equal("Title", EngineHost.loadedSceneName);
				Assert.DoesNotContain("[sound] logo", game.Printed());
			}
		}

		[Fact]
		public void TitleTapAfterTheFadeInPlaysTheStartSoundShowsTheLoadingDotsAndLoadsGamePlay()
		{
			using (Game game = new Game()) {
				game.Wait(8f);
				Assert.Contains("label Title/pnlText: Tap to start", game.Show("Title"));
				game.Printed();
				game.Do("click btnScreen");
				game.Wait(0.9f);
				Assert.Contains("[sound] start", game.Printed());
				// Shortly after the tap the loading label shows two dots; after the load a fresh
				// player has 10 stones.
				Assert.Equal("..", game.Label("Title/lblLoading"));
				game.Wait(3f);
				Assert.Equal("GamePlay", EngineHost.loadedSceneName);
				Assert.Equal("X10", game.Label("UIGamePlay/lblStone"));
			}
		}

		[Fact]
		public void TitleTapDuringTheFadeInDoesNothing()
		{
			using (Game game = new Game()) {
				// Polls until Title is loaded, then taps half a second in, during the fade-in,
				// when the tap must be ignored.
				while (EngineHost.loadedSceneName != "Title") {
					game.Wait(0.1f);
				}
				game.Wait(0.5f);
				game.Do("click btnScreen");
				game.Wait(3f);
				Assert.Equal("Title", EngineHost.loadedSceneName);
				Assert.DoesNotContain("[sound] start", game.Printed());
			}
		}
	}
}
