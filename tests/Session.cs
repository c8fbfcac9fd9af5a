/*
 * Wraps one Host run of the app for the tests. The constructor resets static state that outlives a
 * run, gives the run its own data folder and starts the named scene. Commands then go through Do,
 * while the other members look up objects by name and report activity, textures, clips and
 * animations as plain strings. Tests run one at a time because that static state and the engine's
 * object list are shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the app, as a fresh process would start it: the Player's host and scene builders,
// driven with the Player's own commands.
sealed class Session
{
	public readonly StringWriter log = new StringWriter();
	public readonly Host host;
	/// <summary>
	/// A fresh folder per session keeps files such as screenshots from one run out of the next, and
	/// its tail mirrors an Android app files path.
	/// </summary>
	public readonly string data = Path.Combine(Path.GetTempPath(), "player-tests", Guid.NewGuid().ToString("N"), "Android", "data", "app", "files");

	public Session(string scene, int seed = 1)
	{
		// TutorialButtons keeps a static counter, as do the audio, GUI and random settings below,
		// so each is reset here rather than left as a previous session changed it.
		typeof(TutorialButtons).GetField("i", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		AudioListener.pause = false;
		GUI.enabled = true;
		UnityEngine.Random.seed = seed;
		host = new Host(log, data);
		host.Start(scene);
	}

	public Session Do(params string[] commands)
	{
		foreach (string command in commands) host.Run(command);
		// Returning this lets commands chain straight off the constructor.
		return this;
	}

	public GameObject this[string name] { get { return Host.Find(name); } }

	public T Get<T>(string name) where T : Component { return this[name].GetComponent<T>(); }

	/// <summary>
	/// First throws when no object in the engine carries a T.
	/// </summary>
	public T Script<T>() where T : MonoBehaviour { return Engine.objects.Select(go => go.GetComponent<T>()).First(c => c != null); }

	public T Asset<T>(string name) where T : UnityEngine.Object { return (T)host.scene.assets[name]; }

	public string Scene { get { return Application.loadedLevelName; } }

	public bool Active(string name) { return this[name].activeInHierarchy; }

	// The characters of a group that are switched on.
	public int[] Shown(string prefix)
	{
		// Only members 0 to 9 are checked and missing names are skipped, and activeSelf ignores a
		// switched-off parent, unlike Active.
		return Enumerable.Range(0, 10).Where(i => this[prefix + i] != null && this[prefix + i].activeSelf).ToArray();
	}

	public string Texture(string material) { return Name(Asset<Material>(material).mainTexture); }

	public string Gui(string name) { return Name(Get<GUITexture>(name).texture); }

	public AudioSource Audio(string name) { return Get<AudioSource>(name); }

	public string Playing(string name) { AudioSource a = Audio(name); return a.isPlaying ? Name(a.clip) : "none"; }

	public string Animation(string name) { AnimationState s = Get<Animation>(name).playing; return s == null ? "none" : s.name + " " + s.speed; }

	public string[] Screenshots()
	{
		// Four levels up from files is the session's own folder, so DCIM/Camera sits there beside
		// Android.
		string folder = Path.GetFullPath(Path.Combine(data, "../../../../DCIM/Camera"));
		return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png") : new string[0];
	}

	/// <summary>
	/// A null object reads as none, matching the none that Playing and Animation report.
	/// </summary>
	static string Name(UnityEngine.Object o) { return o == null ? "none" : o.name; }
}
