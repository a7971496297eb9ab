// Stand-ins for Unity's renderer, audio, particle and animator components (not Unity's code): nothing is drawn;
// a Camera maps world and viewport points orthographically around itself and renders nothing into its
// targetTexture, so a texture that reads its pixels stays blank; AudioSource.Play prints the clip's
// name, ParticleSystem and Animator keep their state, MeshRenderer holds its materials.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>half the view's height, in world units</summary>
		public float orthographicSize = 5f;
		/// <summary>
		/// Fixed here; Unity takes it from the screen or the target texture.
		/// </summary>
		public float aspect = 9f / 16f;
		public RenderTexture targetTexture;

		public void Render()
		{
		}

		/// <summary>
		/// Ignores rotation and fieldOfView; Unity maps through the camera's real projection.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 world_p)
		{
			Vector3 d = world_p - transform.position;
			return new Vector3(0.5f + d.x / (2f * orthographicSize * aspect), 0.5f + d.y / (2f * orthographicSize), d.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 viewport_p)
		{
			return transform.position + new Vector3((viewport_p.x - 0.5f) * 2f * orthographicSize * aspect, (viewport_p.y - 0.5f) * 2f * orthographicSize, viewport_p.z);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name_p)
		{
			name = name_p;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + (clip == null ? name : clip.name) + (loop ? " (loop)" : string.Empty));
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		public string state = string.Empty;

		public void Play(string stateName_p)
		{
			state = stateName_p;
		}
	}

	public class Material : Object
	{
		public Material(string name_p = "Default-Material")
		{
			name = name_p;
		}
	}

	public class MeshRenderer : Component
	{
		public Material[] materials = { new Material() };

		public Material material {
			get { return materials[0]; }
			set { materials[0] = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width_p, int height_p)
		{
			width = width_p;
			height = height_p;
		}

		public void ReadPixels(Rect source_p, int destX_p, int destY_p)
		{
		}

		public void Apply()
		{
		}
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active;

		public RenderTexture(int width_p, int height_p, int depth_p)
		{
		}
	}
}
