// What the host does for a player: finds objects by path, delivers touches through NGUI's stand-in, and lists
// what the screen holds. A PATH is the object's names from its root joined by "/"; a unique ending is enough,
// and names between may be left out (UIGamePlay/btnUndo for UIGamePlay/pnlBottom_GamePlay/btnUndo).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PopHeroes.Example
{
	public static class Screen
	{
		/// <summary>frames a drag's move takes</summary>
		const int DRAG_FRAMES = 5;

		public static string PathOf(GameObject go_p)
		{
			Transform parent = go_p.transform.parent;
			return parent == null ? go_p.name : PathOf(parent.gameObject) + "/" + go_p.name;
		}

		/// <summary>the pattern's names end the path, in order; names between them may be left out</summary>
		static bool IsMatch(string path_p, string pattern_p)
		{
			string[] names = path_p.Split('/');
			string[] wanted = pattern_p.Split('/');
			int at = names.Length - 1;
			if (names[at] != wanted[wanted.Length - 1]) {
				return false;
			}
			for (int i = wanted.Length - 2; i >= 0; i--) {
				do {
					at--;
				} while (at >= 0 && names[at] != wanted[i]);
				if (at < 0) {
					return false;
				}
			}
			return true;
		}

		/// <summary>the one active object at the path; else null, and the error says why</summary>
		public static GameObject Find(string path_p, out string error_p)
		{
			List<GameObject> found = EngineHost.objects.Where(go => IsMatch(PathOf(go), path_p)).ToList();
			List<GameObject> active = found.Where(go => go.activeInHierarchy).ToList();
			error_p = null;
			if (active.Count == 1) {
				return active[0];
			}
			if (active.Count > 1) {
				error_p = "error: " + path_p + " is ambiguous: " + string.Join(", ", active.Select(PathOf));
			}
			else {
				error_p = found.Count > 0 ? "error: " + path_p + " is inactive" : "error: no object " + path_p;
			}
			return null;
		}

		/// <summary>touch and release an object in place</summary>
		public static string Click(string path_p)
		{
			GameObject go = Find(path_p, out string error);
			if (go == null) {
				return error;
			}
			Vector3 point = UICamera.ViewportPointOf(go);
			if (!UICamera.Press(go, point)) {
				return NoTouch(path_p, go);
			}
			EngineHost.Step();
			UICamera.Release(point);
			return null;
		}

		/// <summary>press at viewport (x0, y0), move to (x1, y1) over a few frames, release</summary>
		public static string Drag(string path_p, float x0_p, float y0_p, float x1_p, float y1_p)
		{
			GameObject go = Find(path_p, out string error);
			if (go == null) {
				return error;
			}
			if (!UICamera.Press(go, new Vector3(x0_p, y0_p, 0f))) {
				return NoTouch(path_p, go);
			}
			for (int i = 1; i <= DRAG_FRAMES; i++) {
				EngineHost.Step();
				float t = (float)i / DRAG_FRAMES;
				UICamera.Move(new Vector3(x0_p + (x1_p - x0_p) * t, y0_p + (y1_p - y0_p) * t, 0f));
			}
			UICamera.Release(new Vector3(x1_p, y1_p, 0f));
			return null;
		}

		static string NoTouch(string path_p, GameObject go_p)
		{
			GameObject cover = UICamera.CoverOf(go_p);
			return "error: " + path_p + (cover == null ? " takes no touch" : " is covered by " + PathOf(cover));
		}

		/// <summary>labels, texts, buttons and models that are active, by hierarchy path</summary>
		public static List<string> Show(string prefix_p)
		{
			List<string> lines = new List<string>();
			foreach (GameObject go in EngineHost.objects) {
				if (go.transform.parent == null) {
					ShowTree(go, prefix_p, lines);
				}
			}
			return lines;
		}

		static void ShowTree(GameObject go_p, string prefix_p, List<string> lines_p)
		{
			if (!go_p.activeSelf) {
				return;
			}
			string path = PathOf(go_p);
			if (string.IsNullOrEmpty(prefix_p) || IsUnder(path, prefix_p)) {
				foreach (Component c in go_p.GetComponents()) {
					switch (c) {
					case UILabel label:
						lines_p.Add("label " + path + ": " + Escape(label.text));
						break;
					case TextMesh textMesh:
						lines_p.Add("text " + path + ": " + Escape(textMesh.text));
						break;
					case UIButton button:
						lines_p.Add("button " + path + (button.isEnabled ? string.Empty : " (disabled)"));
						break;
					}
				}
				if (go_p.isModel) {
					lines_p.Add("model " + path + " at " + go_p.transform.position);
				}
			}
			for (int i = 0; i < go_p.transform.childCount; i++) {
				ShowTree(go_p.transform.GetChild(i).gameObject, prefix_p, lines_p);
			}
		}

		static bool IsUnder(string path_p, string prefix_p)
		{
			string[] names = path_p.Split('/');
			for (int i = names.Length; i > 0; i--) {
				if (IsMatch(string.Join("/", names, 0, i), prefix_p)) {
					return true;
				}
			}
			return false;
		}

		static string Escape(string text_p)
		{
			return (text_p ?? string.Empty).Replace("\n", "\\n");
		}
	}
}
