// The start: loads scene Init and reads commands, one a line, from standard input; time moves only through them.
//   wait SECONDS | click PATH | drag PATH X0 Y0 X1 Y1 | show [PREFIX] | pause | resume | tilt X Y Z | quit
// Options: --prefs FILE (default PlayerPrefs.txt in the current folder), --seed N.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

namespace PopHeroes.Example
{
	public static class Program
	{
		public static int Main(string[] args_p)
		{
			// Parsing and printing must not follow the machine's locale: int.Parse for --seed uses
			// the current culture, and a decimal comma would break "wait 0.5".
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			string prefs = "PlayerPrefs.txt";
			// Without --seed each run gets a different seed.
			int seed = Environment.TickCount;
			// Arguments come in pairs, so an unknown option or a trailing option without its value
			// ends with the usage text and exit code 2.
			for (int i = 0; i < args_p.Length; i += 2) {
				switch (i + 1 < args_p.Length ? args_p[i] : null) {
				case "--prefs":
					prefs = args_p[i + 1];
					break;
				case "--seed":
					seed = int.Parse(args_p[i + 1]);
					break;
				default:
					Console.Error.WriteLine("usage: [--prefs FILE] [--seed N]");
					return 2;
				}
			}

			Start(seed, prefs);
			string line;
			while ((line = Console.ReadLine()) != null) {
				if (!Execute(line)) {
					break;
				}
			}
			return 0;
		}

		/// <summary>a new world with the scenes, then scene Init</summary>
		public static void Start(int seed_p, string prefsPath_p)
		{
			Scenes.Register();
			EngineHost.Reset(seed_p, prefsPath_p);
			EngineHost.LoadScene("Init");
		}

		/// <summary>runs one command; false after quit</summary>
		public static bool Execute(string line_p)
		{
			// A blank line splits to no words and is skipped.
			string[] words = line_p.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				return true;
			}
			string error = null;
			try {
				switch (words[0]) {
				case "wait":
					EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "click":
					error = Screen.Click(words[1]);
					break;
				case "drag":
					error = Screen.Drag(words[1], Number(words[2]), Number(words[3]), Number(words[4]), Number(words[5]));
					break;
				case "show":
					foreach (string shown in Screen.Show(words.Length > 1 ? words[1] : null)) {
						Console.WriteLine(shown);
					}
					break;
				case "pause":
					EngineHost.SendApplicationPause(true);
					break;
				case "resume":
					EngineHost.SendApplicationPause(false);
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "quit":
					// Quit sends a pause first, so pause handlers such as GamePlay's get to store
					// their data.
					EngineHost.SendApplicationPause(true);
					return false;
				default:
					error = "error: unknown command " + words[0];
					break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				error = "error: " + line_p + ": " + e.Message;
			}
			if (error != null) {
				Console.WriteLine(error);
			}
			return true;
		}

		static float Number(string word_p)
		{
			return float.Parse(word_p, CultureInfo.InvariantCulture);
		}
	}
}
