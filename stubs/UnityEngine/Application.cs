// Stand-ins for UnityEngine.Application and Resources (not Unity's code): scenes load through the host's
// builders at the end of the frame (LoadLevelAsync after a short simulated loading time); Resources.Load reads text under Resources/ beside the build, and any other
// path is art that is not shipped: a blank placeholder model (a GameObject with a MeshRenderer and one Material).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public const float ASYNC_LOADING_SEC = 0.6f;

		public static void LoadLevel(string name_p)
		{
			EngineHost.RequestScene(name_p, 0f);
		}

		public static AsyncOperation LoadLevelAsync(string name_p)
		{
			return EngineHost.RequestScene(name_p, ASYNC_LOADING_SEC);
		}

		public static void OpenURL(string url_p)
		{
			Console.WriteLine("[url] " + url_p);
		}
	}

	public static class Resources
	{
		public static Object Load(string path_p)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path_p + ".txt");
			if (File.Exists(file)) {
				return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path_p) };
			}
			GameObject model = new GameObject(Path.GetFileName(path_p), true);
			model._isModel = true;
			model.AddComponent<MeshRenderer>();
			return model;
		}
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text_p)
		{
			text = text_p;
		}
	}
}
