/*
 * Build creates a scene's objects and scripts, records values for particular fields in a table,
 * and ends with Fill, which sets every script's public instance fields from that table or, where
 * still empty, from Make. Make looks up objects by the field's name, takes the first script of the
 * field's type, adds missing components, or returns assets cached by name in `assets`. Group sizes
 * and the GUI grid's slot counter live on the instance, and Host builds a new Scenes for each
 * load, so they start fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	// Builds each scene in code from the real scripts, with every public field a script reads set
	// as the editor would set it. Art, sounds and texts are blank placeholders named after what
	// they stand for.
	public class Scenes
	{
		/// <summary>
		/// Keyed by name alone: the first request fixes a name's type, and a later request for that
		/// name under another type fails the cast in Asset&lt;T&gt;.
		/// </summary>
		public readonly Dictionary<string, object> assets = new Dictionary<string, object>();
		/// <summary>
		/// Keys are a field name, or Type.field to reach one script's field only; Fill tries the
		/// scoped key first.
		/// </summary>
		readonly Dictionary<string, object> table = new Dictionary<string, object>();
		/// <summary>
		/// The counts size both the character arrays built by Group and the arrays Make creates;
		/// slot is the next free cell of the GUI grid.
		/// </summary>
		int mainCount = 5, villainCount = 9, gfCount = 7, slot;

		public static readonly string[] Names = { "Splash", "SplashPlane", "MainMenu", "LoadingVuforia", "LoadingMetaio", "Vuforia", "General", "Metaio" };

		public void Build(string scene)
		{
			switch (scene)
			{
				case "Splash": Add<SplashScreenScript>(Obj("SplashScreen")); table["SceneToLoad"] = "MainMenu"; break;
				case "SplashPlane": Add<SplashScreenPlaneScript>(Obj("SplashScreen")); table["SceneToLoad"] = "MainMenu"; break;
				case "MainMenu": MainMenu(); break;
				case "LoadingVuforia": Loading("Vuforia"); break;
				case "LoadingMetaio": Loading("Metaio"); break;
				case "Vuforia": case "General": case "Metaio": AR(scene); break;
				default: throw new ArgumentException("no scene named " + scene);
			}
			Fill();
		}

		void MainMenu()
		{
			// Buttons_SDK starts inactive, so the Vuforia and Metaio buttons under it get no
			// script calls until it is activated.
			GameObject buttons = Obj("Buttons"), sdk = Obj("Buttons_SDK", null, false);
			foreach (string name in new[] { "AW", "Instruction", "Exit" }) Add<Main_Menu_02>(Gui(name, buttons));
			foreach (string name in new[] { "Vuforia", "Metaio" }) Add<Main_Menu_02>(Gui(name, sdk));
			GameObject instructions = Obj("InstructionContainer", null, false);
			Add<TutorialController>(instructions);
			Add<AudioSource>(instructions);
			table["TutorialArr"] = Enumerable.Range(0, 8).Select(i => Obj("Page" + i, instructions)).ToArray();
			foreach (string name in new[] { "Next", "Previous", "Back" }) Add<TutorialButtons>(Gui(name, instructions));
			Find("Back").SetActive(false);
			Add<MMController>(Obj("MMController"));
		}

		void Loading(string target)
		{
			Gui("LoadingTexture");
			Add<LoadingAWScript>(Obj("Loading"));
			table["Scene_Name"] = target;
			table["LoadingTextures"] = Enumerable.Range(0, 11).Select(i => Asset<Texture>("LoadingTextures " + i)).ToArray();
		}

		void AR(string scene)
		{
			bool vuforia = scene == "Vuforia", general = scene == "General", metaio = scene == "Metaio";
			// Set before the groups are built and before Fill, so both the character arrays and
			// Make's arrays hold 6 in General.
			if (general) villainCount = gfCount = 6;
			Script<CharacterSwitcherGeneral>();
			if (general) { Script<VillainSwitcherGeneral>(); Script<GFSwitcherGeneral>(); Script<InitiatorScriptGeneral>(); }
			else { Script<VillainSwitcher>(); Script<GFSwitcher>(); }
			if (vuforia) Script<InitiatorScript>();
			if (metaio) { Script<Metaio_InitiatorScript>(); Script<MetaioGUIButtons>(); }
			table["SceneToLoadOnBack"] = "MainMenu";

			// The image target stays at the origin, so the camera starts 4000 units back from it
			// along -z.
			Add<Camera>(Obj("ARCamera")).transform.position = new Vector3(0, 0, -4000);
			GameObject target = Obj("ImageTarget");
			table["imageTarget"] = target;
			// Metaio gets no TrackableBehaviour, so the Host's track command finds none there.
			if (!metaio) { Add<TrackableBehaviour>(target); Add<DefaultTrackableEventHandler>(target); }
			if (!general) Add<AnimationSpeedController>(target);
			Add<AudioSource>(target);
			List<string> virtualButtons = new List<string> { "Center", "Next", "Previous", "Main", "Villain", "GF", "Mute", "Tree" };
			if (vuforia) { Add<VirtualButtonEventHandler>(target); virtualButtons.Add("Animation"); }
			if (general) Add<VirtualButtonEventHandlerGeneral>(target);
			// Metaio has no virtual buttons; its controls are the GUI buttons made below.
			if (!metaio) foreach (string name in virtualButtons) VirtualButton("VirtualButton" + name, target);
			if (general)
			{
				GameObject loadScene = Obj("LoadAnotherScene", target);
				Add<VirtualButtonEventHandlerLoadScene>(loadScene);
				Add<AudioSource>(loadScene);
				VirtualButton("VirtualButtonLoadAnotherScene", loadScene);
				table["SceneName"] = "MainMenu";
				table["VirtualButtonEventHandlerLoadScene.SecondsVisible"] = 1f;
			}

			GameObject pole = Obj("poleBase", target);
			// Main gets 5 avatars and villain and gf 6 each, whatever the character counts are.
			Group("main", "mainCharacterArray", mainCount, pole, 5);
			Group("villain", "villainCharacterArray", villainCount, pole, 6);
			Group("gf", "GFCharacterArray", gfCount, pole, 6);
			Box("infoContainer", target, new Vector3(-700, 750, 0), new Vector3(400, 300, 50));
			Obj("targetPlane", target);
			Obj("targetArrow", target);

			if (vuforia) { Script<DistanceControllerScript>(); Script<ScreenDragBehaviour>(); Script<SwipeHandler>(); Script<IndicatorScriptBehaviour>(); Script<TreeSwitcherBehaviour>(); }
			if (general)
			{
				Script<DistanceControllerScriptGeneral>(); Script<ScreenDragBehaviourGeneral>(); Script<IndicatorScriptBehaviourGeneral>(); Script<TreeSwitcherBehaviourGeneral>();
				Script<AutoTypeGeneral>();
				table["AutoTypeGeneral.infoText"] = Add<TextMesh>(Obj("AutoTypeText"));
			}
			if (metaio)
			{
				Script<Metaio_DistanceControllerScript>(); Script<Metaio_ScreenDragBehaviour>(); Script<Metaio_IndicatorScriptBehaviour>(); Script<Metaio_TreeSwitcherBehaviour>();
				Script<InstantTrackingCallback>();
				GameObject container = Obj("GUIButtonsContainer");
				foreach (string name in new[] { "Next", "Previous", "Center", "AnimationCheck", "TreeCheck", "AudioCheck", "Main", "Villain", "GF", "Button_2D", "Button_3D" })
					Add<Metaio_GUI_Button_Control>(Gui(name, container));
				Find("Button_3D").SetActive(false);
				table["muteIconTexture"] = Find("AudioCheck").guiTexture;
				table["AnimationButtonMat"] = Find("AnimationCheck").guiTexture;
				table["TreeButtonMat"] = Find("TreeCheck").guiTexture;
				Find("AudioCheck").guiTexture.texture = Asset<Texture>("muteEnabled");
			}
			GameObject shot = Gui("ScreenshotButton");
			if (metaio) Add<Metaio_GUIScreenshotButton>(shot); else Add<GUIScreenshotButton>(shot);
			Add<ScreenshotHandler>(shot);
			table["ScreenshotController"] = shot;
		}

		// A container of hidden characters on the ground, its tree of avatars and its row of
		// indicator lights.
		void Group(string prefix, string arrayName, int count, GameObject pole, int avatars)
		{
			// gf becomes GF and other prefixes get a capital first letter, so main gives Main and
			// its tree is MainTreeContainer.
			string title = prefix == "gf" ? "GF" : char.ToUpper(prefix[0]) + prefix.Substring(1);
			GameObject container = Box(prefix + "Container", pole, new Vector3(0, 0, 0), new Vector3(600, 600, 600));
			table[arrayName] = Enumerable.Range(0, count).Select(i =>
			{
				// Characters start inactive, each with an Animation holding the shared onCloseUp
				// and onTouch clips.
				GameObject character = Obj(prefix + i, container, false);
				Animation animation = Add<Animation>(character);
				foreach (string clip in new[] { "onCloseUp", "onTouch" }) animation.AddClip(Asset<AnimationClip>(clip), clip);
				return character;
			}).ToArray();
			// Handler keys: gf gives GFCharacterHandler, main gives mainCharacterHandler.
			table[prefix == "gf" ? "GFCharacterHandler" : prefix + "CharacterHandler"] = container;

			// The first Group call makes TreeContainer under ImageTarget; later calls reuse it.
			GameObject tree = Find("TreeContainer") ?? Obj("TreeContainer", Find("ImageTarget"));
			GameObject groupTree = Obj(title + "TreeContainer", tree);
			table[prefix + "AvatarColliders"] = Enumerable.Range(0, avatars)
				.Select(i => Box(prefix + "Avatar" + i, groupTree, new Vector3(600, 100 + 120 * i, 0), new Vector3(100, 100, 50)).collider).ToArray();

			GameObject row = Obj(prefix + "IndicatorContainer", Find("ImageTarget"));
			table[prefix + "Indicator"] = Enumerable.Range(0, avatars).Select(i => Add<Renderer>(Obj(prefix + "Indicator" + i, row)).gameObject).ToArray();
		}

		GameObject Obj(string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.SetActive(active);
			return go;
		}

		static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

		// A script on an object of its own name, with the AudioSource its `audio` reaches.
		void Script<T>() where T : MonoBehaviour, new() { GameObject go = Obj(typeof(T).Name); Add<T>(go); Add<AudioSource>(go); }

		GameObject Gui(string name, GameObject parent = null)
		{
			GameObject go = Obj(name, parent);
			GUITexture gui = Add<GUITexture>(go);
			// Seven cells a row, 110 px apart across and 70 down: slot 0 lands at (10, 10), slot 6
			// at (670, 10), slot 7 at (10, 80).
			gui.pixelInset = new Rect(10 + (slot % 7) * 110, 10 + (slot / 7) * 70, 100, 60);
			slot++;
			Add<AudioSource>(go);
			return go;
		}

		GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size)
		{
			GameObject go = Obj(name, parent);
			go.transform.position = position;
			Add<BoxCollider>(go).size = size;
			return go;
		}

		void VirtualButton(string name, GameObject parent)
		{
			Add<VirtualButtonBehaviour>(Obj(name, parent)).VirtualButtonName = name;
		}

		/// <summary>
		/// The first object in creation order with that name, or null; a later object with a
		/// repeated name is never found this way.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(go => go.name == name); }

		T Asset<T>(string name) where T : UnityEngine.Object { return (T)Asset(typeof(T), name); }

		object Asset(Type type, string name)
		{
			object asset;
			if (!assets.TryGetValue(name, out asset))
			{
				asset = type == typeof(TextAsset) ? new TextAsset(name) : Activator.CreateInstance(type);
				((UnityEngine.Object)asset).name = name;
				assets[name] = asset;
			}
			return asset;
		}

		// Fills each still-empty public field: from the table by name, else a scene object of that
		// name, the scene's script of that type, or a placeholder named after the field.
		void Fill()
		{
			// Iterates a copy because Make can create objects, which adds them to Engine.objects.
			foreach (GameObject go in Engine.objects.ToArray())
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>())
					foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						object value;
						// A table value is set even over a field that already holds one.
						if (table.TryGetValue(script.GetType().Name + "." + field.Name, out value) || table.TryGetValue(field.Name, out value)) { field.SetValue(script, value); continue; }
						object current = field.GetValue(script);
						// A set value or a non-empty array is kept; null and empty arrays count as
						// unset.
						if (current != null && !(current is Array && ((Array)current).Length == 0)) continue;
						value = Make(field.FieldType, field.Name);
						if (value != null) field.SetValue(script, value);
					}
		}

		object Make(Type type, string name)
		{
			if (type.IsArray)
			{
				// The group comes from the lower-cased field name, checked as villain, then gf,
				// then main: villainNames gives villain, and a name with none of them gives null.
				string group = new[] { "villain", "gf", "main" }.FirstOrDefault(g => name.ToLower().Contains(g));
				if (group == null) return null;
				int count = group == "main" ? mainCount : group == "villain" ? villainCount : gfCount;
				Type element = type.GetElementType();
				Array array = Array.CreateInstance(element, count);
				for (int i = 0; i < count; i++)
				{
					// For i = 3: a string villain 3, a Color (0.3, 0.5, 0.7, 0.5), a TextAsset
					// named Bio of villain 3; bool elements stay false, and other types recurse
					// with the field name plus the index.
					if (element == typeof(string)) array.SetValue(group + " " + i, i);
					else if (element == typeof(Color)) array.SetValue(new Color(i / 10f, 0.5f, 1 - i / 10f, 0.5f), i);
					else if (element == typeof(TextAsset)) array.SetValue(Asset<TextAsset>("Bio of " + group + " " + i), i);
					else if (element != typeof(bool)) array.SetValue(Make(element, name + " " + i), i);
				}
				return array;
			}
			// A GameObject field gets the object named like the field, or null.
			if (type == typeof(GameObject)) return Find(name);
			if (typeof(MonoBehaviour).IsAssignableFrom(type))
				return Engine.objects.Select(go => go.components.FirstOrDefault(type.IsInstanceOfType)).FirstOrDefault(c => c != null);
			if (typeof(Component).IsAssignableFrom(type))
			{
				// Other components come from the object named like the field, made if absent; a
				// missing component is added through reflection, since AddComponent<T> takes the
				// type only as a generic argument.
				GameObject go = Find(name) ?? Obj(name);
				return go.components.FirstOrDefault(type.IsInstanceOfType)
					?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
			}
			if (type == typeof(Texture) || type == typeof(AudioClip) || type == typeof(Material))
				return Asset(type, name);
			return null;
		}
	}
}
