// Stand-in for the Unity engine's assets and built-in components (textures, clips, materials,
// renderers, colliders, audio, GUI textures, text meshes, the camera and animations). No
// renderer or mixer: each keeps the state the scripts set, so the host can show it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class AudioClip : Object { }

	public sealed class AnimationClip : Object { }

	public sealed class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
		internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }
	}

	// A box of size around its transform's position, scaled by localScale; rotation is left out.
	public sealed class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 c = transform.position, s = transform.localScale;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - size.x * s.x / 2, c.y - size.y * s.y / 2, c.z - size.z * s.z / 2 };
			float[] hi = { c.x + size.x * s.x / 2, c.y + size.y * s.y / 2, c.z + size.z * s.z / 2 };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		internal AudioClip lastOneShot;
		internal int oneShots;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, as no clip ever ends here; in Unity it turns false when
		/// a non-looping clip finishes.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; oneShots++; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>
		/// Tests the pixel inset alone; Unity's GUITexture also offsets the inset by its
		/// transform's position on screen.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			// Returns the camera of the first active object, of any tag; Unity's Camera.main picks
			// the first enabled camera tagged MainCamera.
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
			float nx = local.x / (local.z * TanHalf * Aspect), ny = local.y / (local.z * TanHalf);
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, local.z);
		}
	}

	public sealed class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		internal AnimationState playing;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		/// <summary>
		/// The clip itself is ignored and only a state of that name is recorded, unlike Unity,
		/// which stores the clip.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }

		public bool Play(string animation)
		{
			playing = this[animation];
			return playing != null;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}
}
