using UnityEngine;
using System.Globalization;

public class Util
{
	/// <summary>
	/// 1234 -> "1,234"
	/// </summary>
	public static string GetCommaScore(int score_p)
	{
		return score_p.ToString("N0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// 125 -> "2:05", 3600 -> "1:00:00"
	/// </summary>
	public static string SecToShortString(int sec_p)
	{
		if (sec_p >= 3600) {
			return string.Format("{0}:{1:00}:{2:00}", sec_p / 3600, sec_p / 60 % 60, sec_p % 60);
		}
		return string.Format("{0}:{1:00}", sec_p / 60, sec_p % 60);
	}

	/// <summary>
	/// loads the resource, puts a copy under the parent with a reset local transform, and names it
	/// </summary>
	public static GameObject CreateGameObject(GameObject parent_p, string resourcePath_p, string name_p)
	{
		GameObject obj = Object.Instantiate(Resources.Load(resourcePath_p) as GameObject);
		obj.transform.parent = parent_p.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = name_p;
		return obj;
	}
}
