// Drives the start as a player does: a new world through Program.Start, typed-command helpers, and the
// printed lines ([sound], [billing], ...) captured per test. Tests run one at a time: the engine is one world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PopHeroes.Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PopHeroes.Tests
{
	public sealed class Game : IDisposable
	{
		readonly StringWriter _out = new StringWriter();
		readonly TextWriter _console = Console.Out;
		public readonly string prefsPath;

		/// <summary>a player who has played before: no tutorial, and the board drawn straight</summary>
		public const string PLAYED = "IS_FIRST_PLAY=100\nGAME_MAP_ROTATE_OFF=100\nSTONE=10\n";

		public Game(string prefs_p = null, int seed_p = 1)
		{
			// A fresh file per game, so no prefs carry over from another test.
			prefsPath = Path.Combine(Path.GetTempPath(), "popheroes-test-" + Guid.NewGuid().ToString("N") + ".txt");
			// Without prefs no file is written, which the tests use for a first play.
			if (prefs_p != null) {
				File.WriteAllText(prefsPath, prefs_p);
			}
			// Redirected before the start, so lines printed while starting are captured too.
			Console.SetOut(_out);
			Program.Start(seed_p, prefsPath);
		}

		/// <summary>quit, and start again with the same prefs file</summary>
		public void Restart(int seed_p = 2)
		{
			Do("quit");
			StartAgain(seed_p);
		}

		/// <summary>start again with the same prefs file, after a quit</summary>
		public void StartAgain(int seed_p = 2)
		{
			Program.Start(seed_p, prefsPath);
		}

		public string Pref(string key_p)
		{
			return PlayerPrefs.HasKey(key_p) ? PlayerPrefs.GetString(key_p) : null;
		}

		/// <summary>the board's values, [x, z]</summary>
		public int[,] Board()
		{
			// The private _values array is cloned, so later moves don't change what the caller
			// holds.
			return (int[,])((int[,])typeof(GamePlay).GetField("_values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GamePlay.instance)).Clone();
		}

		public int Tiles()
		{
			return Board().Cast<int>().Count(v => v > 0);
		}

		/// <summary>a straight swipe on the board (map rotation off): left, right, up or down</summary>
		public void Swipe(string direction_p)
		{
			switch (direction_p) {
			case "left": Do("drag UIGamePlay/btnScreen 0.7 0.5 0.3 0.5"); break;
			case "right": Do("drag UIGamePlay/btnScreen 0.3 0.5 0.7 0.5"); break;
			case "up": Do("drag UIGamePlay/btnScreen 0.5 0.3 0.5 0.7"); break;
			case "down": Do("drag UIGamePlay/btnScreen 0.5 0.7 0.5 0.3"); break;
			}
			// Each swipe is followed by half a second of simulated frames before the board is
			// read.
			Wait(0.5f);
		}

		/// <summary>swipes round and round until the game-over popup opens</summary>
		public void PlayToGameOver()
		{
			string[] directions = { "left", "up", "right", "down" };
			// At most 4000 swipes, then four more seconds before the popup is asserted.
			for (int i = 0; i < 4000 && !IsShown("UIPopupGameOver/btnRestart"); i++) {
				Swipe(directions[i % 4]);
			}
			Wait(4f);
			Assert.True(IsShown("UIPopupGameOver/btnRestart"));
		}

		/// <summary>what was printed since the last call</summary>
		public string Printed()
		{
			string printed = _out.ToString();
			_out.GetStringBuilder().Clear();
			return printed;
		}

		public void Do(string command_p)
		{
			// Only this command's output is checked; it stays in the buffer for Printed.
			int before = _out.GetStringBuilder().Length;
			Program.Execute(command_p);
			string printed = _out.ToString().Substring(before);
			// Any command that prints an error fails the test; tests that expect one call
			// Program.Execute directly.
			Assert.DoesNotContain("error:", printed);
		}

		public void Wait(float seconds_p)
		{
			EngineHost.Run(seconds_p);
		}

		public List<string> Show(string prefix_p)
		{
			return PopHeroes.Example.Screen.Show(prefix_p);
		}

		public string Label(string path_p)
		{
			GameObject go = PopHeroes.Example.Screen.Find(path_p, out string error);
			Assert.True(go != null, error);
			return go.GetComponent<UILabel>().text;
		}

		public bool IsShown(string path_p)
		{
			return PopHeroes.Example.Screen.Find(path_p, out _) != null;
		}

		/// <summary>through the splash and the title to the board's scene</summary>
		public void ToGamePlay()
		{
			Wait(8f);
			Do("click btnScreen");
			Wait(4f);
		}

		/// <summary>to a started board, through the tutorial on the first play</summary>
		public void ToBoard()
		{
			ToGamePlay();
			while (IsShown("UIPopupTutorial/btnNext")) {
				Do("click btnNext");
				Wait(0.6f);
			}
			Wait(1.5f);
		}

		public void Dispose()
		{
			// The console is put back before the assert, so a failing engine still leaves it
			// restored.
			Console.SetOut(_console);
			Assert.Equal(0, EngineHost.exceptionCount);
			File.Delete(prefsPath);
		}
	}
}
