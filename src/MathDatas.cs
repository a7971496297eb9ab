using UnityEngine;

/// <summary>
/// easing: value at time_p, from start_p at 0 to start_p + change_p at duration_p; power 1 is a straight line
/// </summary>
public class MathDatas
{
	public static float easeIn(float time_p, float start_p, float change_p, float power_p, float duration_p)
	{
		return change_p * Pow(time_p / duration_p, power_p) + start_p;
	}

	public static float easeOut(float time_p, float start_p, float change_p, float power_p, float duration_p)
	{
		return change_p * (1f - Pow(1f - time_p / duration_p, power_p)) + start_p;
	}

	public static float easeInOut(float time_p, float start_p, float change_p, float power_p, float duration_p)
	{
		float t = time_p / (duration_p * 0.5f);
		if (t < 1f) {
			return change_p * 0.5f * Pow(t, power_p) + start_p;
		}
		return change_p * 0.5f * (2f - Pow(2f - t, power_p)) + start_p;
	}

	static float Pow(float value_p, float power_p)
	{
		return (float)System.Math.Pow(value_p, power_p);
	}
}
