// Stand-in for the Unity engine's player loop and services (Application, Input, Screen, GUI,
// Physics, Debug, coroutines): not the engine. Engine runs one fixed-step frame at a time for the
// host, calling the scripts' Start, Update, LateUpdate and OnGUI by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float Step = 1f / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static Action<string> Loader;
		internal static Action<string> Log = Console.WriteLine;
		internal static int frame;
		internal static int scene;
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		internal static bool quit;
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static readonly List<Tuple<MonoBehaviour, Coroutine>> coroutines = new List<Tuple<MonoBehaviour, Coroutine>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		internal static float time { get { return frame * Step; } }

		// The old scene's objects, Invokes and coroutines are dropped; statics live on.
		internal static void LoadLevel(string name)
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingLevel = null;
			pendingAsync = null;
			scene++;
			Application.loadedLevelName = name;
			Loader(name);
		}

		internal static void Frame()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);

			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && b.started) Call(b, "Update");
			foreach (Tuple<MonoBehaviour, string, float> invoke in invokes.ToArray())
				if (invoke.Item3 <= time + 1e-4f && invokes.Remove(invoke))
					Call(invoke.Item1, invoke.Item2);
			foreach (Tuple<MonoBehaviour, Coroutine> co in coroutines.ToArray())
				if (co.Item2.resumeAt <= time + 1e-4f && Live(co.Item1)) Advance(co.Item1, co.Item2);
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && b.started) Call(b, "LateUpdate");
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && b.started) Call(b, "OnGUI");

			frame++;
			// Touches and keys last a single frame; in Unity a held touch stays in Input.touches
			// until it ends.
			Input.Clear();
			if (pendingAsync != null)
			{
				// Progress rises by 1/20 per frame whatever the level, so a level requested in
				// frame N loads at the end of frame N+20; Unity's progress follows the real
				// loading work.
				if (pendingAsync.progress >= 1f) pendingLevel = pendingAsync.level;
				else pendingAsync.progress = Math.Min(1f, ++pendingAsync.frames / 20f);
			}
			if (pendingLevel != null && !quit) LoadLevel(pendingLevel);
		}

		static bool Live(MonoBehaviour b)
		{
			return b.gameObject.scene == scene && b.gameObject.activeInHierarchy;
		}

		// An exception thrown by a script is printed, as Unity's console does, and the frame goes on.
		internal static void Guard(Action call)
		{
			try { call(); }
			catch (Exception e) { Report(e); }
		}

		static void Call(MonoBehaviour b, string name)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null) return;
			// A Start declared as an IEnumerator only returns an iterator, which is dropped here,
			// so its body never runs, whereas Unity runs it as a coroutine.
			try { method.Invoke(b, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Invoke(MonoBehaviour b, string method, float delay)
		{
			invokes.Add(Tuple.Create(b, method, time + delay));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine };
			coroutines.Add(Tuple.Create(b, co));
			Advance(b, co);
			return co;
		}

		static void Advance(MonoBehaviour b, Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { coroutines.RemoveAll(t => t.Item2 == co); return; }
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = time + (wait != null ? wait.seconds : Step);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation
	{
		internal string level;
		internal int frames;

		public float progress { get; internal set; }
	}

	public static class Application
	{
		static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==");

		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.pendingAsync = new AsyncOperation { level = levelName };
		}

		public static void Quit() { Engine.quit = true; }

		// No renderer here: the file is a blank PNG, written where the device would write it.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.GetFullPath(Path.Combine(persistentDataPath, filename));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, BlankPng);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	public struct Touch
	{
		internal Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition, int tapCount) : this()
		{
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.tapCount = tapCount;
			deltaTime = Engine.Step;
		}

		public TouchPhase phase { get; private set; }
		public Vector2 position { get; private set; }
		public Vector2 deltaPosition { get; private set; }
		public float deltaTime { get; private set; }
		public int tapCount { get; private set; }
		// The finger's place in the frame's list of touches.
		public int fingerId { get; internal set; }
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }

		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void SetTouches(params Touch[] frameTouches)
		{
			for (int i = 0; i < frameTouches.Length; i++) frameTouches[i].fingerId = i;
			current = frameTouches;
		}
		internal static void PressKey(KeyCode key) { keysDown.Add(key); }

		internal static void Clear()
		{
			current = new Touch[0];
			keysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class GUI
	{
		internal static readonly List<Texture> drawn = new List<Texture>();

		public static bool enabled = true;

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(image); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.collider;
				float distance;
				// Only each object's first Collider is tested, and a ray starting inside a box
				// hits at distance 0, whereas Unity ignores colliders that contain the ray's
				// origin.
				if (c != null && go.activeInHierarchy && c.Raycast(ray, out distance) && distance <= maxDistance && distance < hitInfo.distance)
					hitInfo = new RaycastHit { transform = go.transform, collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}
}
