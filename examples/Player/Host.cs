/*
 * Drives the stub engine from typed lines. The constructor sends the engine's log to the given
 * writer, makes its loader build a fresh Scenes, and resets the static engine state a run relies
 * on; Start loads the first scene and runs a frame. Run turns each command into touches, a covered
 * button, a tracking status, a camera move, a key or an orientation, then steps frames so the
 * scripts react, while show only prints state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Player
{
	// The engine's part: loads scenes, steps frames, and turns each typed command into the
	// device's input for a frame.
	public class Host
	{
		readonly TextWriter output;
		public Scenes scene;

		public Host(TextWriter output, string persistentDataPath)
		{
			this.output = output;
			Engine.Log = output.WriteLine;
			// The engine has already cleared the old objects when this runs; a new Scenes replaces
			// the field, so show sees only the latest scene's assets. An unknown name prints the
			// error and leaves the scene empty.
			Engine.Loader = name =>
			{
				scene = new Scenes();
				try
				{
					scene.Build(name);
					output.WriteLine("[scene] " + name + " loaded");
				}
				catch (ArgumentException e) { output.WriteLine(e.Message); }
			};
			// Engine state is static and outlives any Host, so a quit flag or input left from an
			// earlier run is cleared here.
			Engine.quit = false;
			Input.Clear();
			Screen.width = 800;
			Screen.height = 480;
			Application.persistentDataPath = persistentDataPath;
			QCARRuntimeUtilities.ScreenOrientation = ScreenOrientation.LandscapeLeft;
		}

		public bool Quit { get { return Engine.quit; } }

		public void Start(string sceneName)
		{
			Engine.LoadLevel(sceneName);
			Frame();
		}

		public void Frame()
		{
			if (Engine.quit) return;
			Engine.Frame();
			if (Engine.quit) output.WriteLine("[quit] the app quit");
		}

		public static GameObject Find(string name) { return Scenes.Find(name); }

		public void Run(string line)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			string rest = string.Join(" ", words.Skip(1));
			try
			{
				switch (words[0])
				{
					case "wait":
						// Seconds become fixed frames of Engine.Step: wait 1 runs 30 frames, while
						// wait 0.01 rounds 0.3 down to no frame at all. A missing argument throws
						// and is reported as a can't line.
						for (int i = (int)Math.Round(Number(words[1]) / Engine.Step); i > 0; i--) Frame();
						break;
					case "tap":
						// A tap takes two frames, Began then Ended at one point, since the engine
						// clears touches after every frame.
						Vector2 at = Place(rest);
						Touches(new Touch(TouchPhase.Began, at, new Vector2(), 1));
						Touches(new Touch(TouchPhase.Ended, at, new Vector2(), 1));
						break;
					case "touch":
						Touches(rest.Split(',').Select(Finger).ToArray());
						break;
					case "press": case "release":
						Get<VirtualButtonBehaviour>(rest).SetCovered(words[0] == "press");
						Frame();
						break;
					case "track":
						// Uses the first TrackableBehaviour in creation order; any word but found
						// sets NOT_FOUND, and a scene with no trackable throws into the catch
						// below.
						Engine.objects.Select(go => go.GetComponent<TrackableBehaviour>()).First(t => t != null)
							.SetStatus(rest == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
						Frame();
						break;
					case "camera":
						// Puts the camera straight back from the target along -z at the given
						// distance: with the target at the origin, camera 500 gives (0, 0, -500).
						Get<Camera>("ARCamera").transform.position = Find("ImageTarget").transform.position + new Vector3(0, 0, -Number(rest));
						Frame();
						break;
					case "key":
						Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
						Frame();
						break;
					case "orientation":
						QCARRuntimeUtilities.ScreenOrientation = (ScreenOrientation)Enum.Parse(typeof(ScreenOrientation), rest);
						Frame();
						break;
					case "show":
						output.WriteLine(rest.Length == 0 ? Show() : Show(rest));
						break;
					default:
						output.WriteLine("unknown command: " + words[0]);
						break;
				}
			}
			catch (Exception e)
			{
				output.WriteLine("can't " + line + ": " + e.Message);
			}
		}

		void Touches(params Touch[] touches)
		{
			Input.SetTouches(touches);
			Frame();
		}

		// PHASE (X Y | NAME) [DX DY [TAPS]]
		Touch Finger(string text)
		{
			string[] w = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[0], true);
			float x;
			int next = 2;
			Vector2 at;
			// A number in the second word means an X Y pair and shifts the optional fields by one:
			// moved 100 200 5 0 gives position (100, 200), delta (5, 0) and one tap, while began
			// Next uses the centre of the object named Next.
			if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) { at = new Vector2(x, Number(w[2])); next = 3; }
			else at = Place(w[1]);
			Vector2 delta = w.Length > next + 1 ? new Vector2(Number(w[next]), Number(w[next + 1])) : new Vector2();
			int taps = w.Length > next + 2 ? int.Parse(w[next + 2]) : 1;
			return new Touch(phase, at, delta, taps);
		}

		// The centre of a GUI texture, or where the camera shows an object.
		static Vector2 Place(string name)
		{
			GameObject go = Find(name);
			if (go == null) throw new ArgumentException("no object named " + name);
			GUITexture gui = go.guiTexture;
			// A GUI texture's centre comes from its pixel inset alone: an inset of (10, 10, 100,
			// 60) gives (60, 40).
			if (gui != null) return new Vector2(gui.pixelInset.x + gui.pixelInset.width / 2, gui.pixelInset.y + gui.pixelInset.height / 2);
			return Camera.main.WorldToScreenPoint(go.transform.position);
		}

		static T Get<T>(string name) where T : Component
		{
			GameObject go = Find(name);
			T component = go == null ? null : go.GetComponent<T>();
			if (component == null) throw new ArgumentException("no " + typeof(T).Name + " named " + name);
			return component;
		}

		static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

		string Show()
		{
			// GUI.drawn lists the textures drawn in the last frame's OnGUI calls, since the engine
			// empties it before each OnGUI pass.
			return "scene=" + Application.loadedLevelName + " gui=[" + string.Join(", ", GUI.drawn.Select(t => Name(t))) + "] AudioListener.pause=" + AudioListener.pause + " GUI.enabled=" + GUI.enabled;
		}

		public string Show(string name)
		{
			GameObject go = Find(name);
			object asset;
			// Assets are checked only when no object has the name, so an object wins over an asset
			// of the same name.
			if (go == null && scene.assets.TryGetValue(name, out asset))
			{
				Material m = asset as Material;
				return name + ": " + (m != null ? "material texture=" + Name(m.mainTexture) + " color=" + m.color : asset.GetType().Name);
			}
			if (go == null) return "no object named " + name;
			StringBuilder s = new StringBuilder(name + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "hidden by its parent" : "inactive"));
			GUITexture gui = go.guiTexture;
			if (gui != null) s.Append(" texture=" + Name(gui.texture));
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) s.Append(" text=\"" + text.text + "\" color=" + text.color);
			Renderer renderer = go.renderer;
			if (renderer != null) s.Append(" material=" + Name(renderer.material) + " (texture " + Name(renderer.material == null ? null : renderer.material.mainTexture) + ")");
			AudioSource audio = go.audio;
			if (audio != null) s.Append(" clip=" + Name(audio.clip) + " playing=" + audio.isPlaying + " oneshot=" + Name(audio.lastOneShot));
			Animation animation = go.animation;
			if (animation != null) s.Append(" animation=" + (animation.playing == null ? "none" : animation.playing.name + " speed=" + animation.playing.speed));
			Transform t = go.transform;
			if (gui == null) s.Append(" position=" + t.position + " rotation=" + t.eulerAngles + " scale=" + t.localScale);
			return s.ToString();
		}

		static string Name(UnityEngine.Object o) { return o == null ? "none" : o.name; }
	}
}
