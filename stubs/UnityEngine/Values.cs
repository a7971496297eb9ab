// Stand-ins for UnityEngine's value types and small statics (not Unity's code): Vector3, Color, Rect, Mathf,
// Random (seeded by the host), Time (simulated frames stepped by the host), Debug (standard error) and Input.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x_p, float y_p, float z_p)
		{
			x = x_p;
			y = y_p;
			z = z_p;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a_p, Vector3 b_p) { return new Vector3(a_p.x + b_p.x, a_p.y + b_p.y, a_p.z + b_p.z); }
		public static Vector3 operator -(Vector3 a_p, Vector3 b_p) { return new Vector3(a_p.x - b_p.x, a_p.y - b_p.y, a_p.z - b_p.z); }
		public static Vector3 operator -(Vector3 a_p) { return new Vector3(-a_p.x, -a_p.y, -a_p.z); }
		public static Vector3 operator *(Vector3 a_p, float d_p) { return new Vector3(a_p.x * d_p, a_p.y * d_p, a_p.z * d_p); }
		public static Vector3 operator *(float d_p, Vector3 a_p) { return a_p * d_p; }
		public static Vector3 operator /(Vector3 a_p, float d_p) { return new Vector3(a_p.x / d_p, a_p.y / d_p, a_p.z / d_p); }
		public static bool operator ==(Vector3 a_p, Vector3 b_p) { return (a_p - b_p).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a_p, Vector3 b_p) { return !(a_p == b_p); }

		public static float Distance(Vector3 a_p, Vector3 b_p)
		{
			return (a_p - b_p).magnitude;
		}

		public static Vector3 Scale(Vector3 a_p, Vector3 b_p)
		{
			return new Vector3(a_p.x * b_p.x, a_p.y * b_p.y, a_p.z * b_p.z);
		}

		public override bool Equals(object other_p)
		{
			// Equal within the same 1e-5 tolerance as ==, unlike Unity's Equals, which compares
			// the components exactly.
			return other_p is Vector3 v && this == v;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r_p, float g_p, float b_p, float a_p = 1f)
		{
			r = r_p;
			g = g_p;
			b = b_p;
			a = a_p;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped and nothing is stored, unlike Unity's Rect, which keeps its
		/// position and size.
		/// </summary>
		public Rect(float x_p, float y_p, float width_p, float height_p)
		{
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = 0.017453292f;
		public const float Rad2Deg = 57.29578f;

		public static float Abs(float f_p) { return Math.Abs(f_p); }
		public static float Sin(float f_p) { return (float)Math.Sin(f_p); }
		public static float Cos(float f_p) { return (float)Math.Cos(f_p); }
		public static float Atan2(float y_p, float x_p) { return (float)Math.Atan2(y_p, x_p); }
		public static float Floor(float f_p) { return (float)Math.Floor(f_p); }
		public static int FloorToInt(float f_p) { return (int)Math.Floor(f_p); }
		public static int RoundToInt(float f_p) { return (int)Math.Round(f_p); }
		public static float Max(float a_p, float b_p) { return Math.Max(a_p, b_p); }
		public static float Min(float a_p, float b_p) { return Math.Min(a_p, b_p); }
		public static float Clamp01(float f_p) { return f_p < 0f ? 0f : (f_p > 1f ? 1f : f_p); }

		public static float Lerp(float a_p, float b_p, float t_p)
		{
			return a_p + (b_p - a_p) * Clamp01(t_p);
		}

		public static float LerpAngle(float a_p, float b_p, float t_p)
		{
			float delta = (b_p - a_p) % 360f;
			if (delta > 180f) {
				delta -= 360f;
			}
			else if (delta < -180f) {
				delta += 360f;
			}
			return a_p + delta * Clamp01(t_p);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Fixed seed 0 until InitState is called, so unseeded runs repeat; Unity seeds its
		/// generator differently at each start.
		/// </summary>
		static System.Random _random = new System.Random(0);

		public static void InitState(int seed_p)
		{
			_random = new System.Random(seed_p);
		}

		/// <summary>max excluded</summary>
		public static int Range(int min_p, int max_p)
		{
			return max_p <= min_p ? min_p : _random.Next(min_p, max_p);
		}

		/// <summary>max included</summary>
		public static float Range(float min_p, float max_p)
		{
			return min_p + (float)_random.NextDouble() * (max_p - min_p);
		}
	}

	public static class Time
	{
		public const float FRAME_SEC = 1f / 30f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = FRAME_SEC;
		/// <summary>
		/// Simulated time, unlike Unity, where this is real time that keeps running whatever the
		/// frame rate.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message_p)
		{
			Console.Error.WriteLine(message_p);
		}

		public static void LogWarning(object message_p)
		{
			Console.Error.WriteLine("Warning: " + message_p);
		}

		public static void LogError(object message_p)
		{
			Console.Error.WriteLine("Error: " + message_p);
		}
	}

	public static class Input
	{
		/// <summary>the device's acceleration, set by the host</summary>
		public static Vector3 acceleration = new Vector3(0f, 0f, -1f);
	}
}
