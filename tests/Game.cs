// Drives the start as a player does: a new world through Program.Start, typed-command helpers, and the
// printed lines ([sound], [billing], ...) captured per test. Tests run one at a time: the engine is one world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

		public Game(string prefs_p = null, int seed_p = 1)
		{
			prefsPath = Path.Combine(Path.GetTempPath(), "popheroes-test-" + Guid.NewGuid().ToString("N") + ".txt");
			if (prefs_p != null) {
				File.WriteAllText(prefsPath, prefs_p);
			}
			Console.SetOut(_out);
			Program.Start(seed_p, prefsPath);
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
			int before = _out.GetStringBuilder().Length;
			Program.Execute(command_p);
			string printed = _out.ToString().Substring(before);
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
			Console.SetOut(_console);
			Assert.Equal(0, EngineHost.exceptionCount);
			File.Delete(prefsPath);
		}
	}
}
