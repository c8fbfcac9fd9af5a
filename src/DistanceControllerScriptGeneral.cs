/*
 * Measures how far the AR camera is from the image target each frame and reduces that to a coarse
 * distance number. The bio panel and bio audio are active only while that number sits in a fixed
 * window and the target is tracked. Inside the window it calls playBios and ShowInformation. Both
 * find which of the three containers (main, villain, gf) is active and use that group's current
 * index from vbe to pick the clip, text, avatar texture, name and name colour from parallel
 * arrays. The private flags audioPlaying and InformationSwitch let both calls do their work only
 * on the first frame of a stay in the window. Leaving the window or losing tracking clears the
 * flags, stops the audio and hides the panel, so the next entry starts over.
 */
using UnityEngine;

public class DistanceControllerScriptGeneral : MonoBehaviour {
	#region Variables declearing
	#region For external managing scripts
	public VirtualButtonEventHandlerGeneral vbe;
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcherGeneral villainSwitcherCTRL;
	public GFSwitcherGeneral gfSwitcherCTRL;
	public DefaultTrackableEventHandler trackHandler;
	public ScreenDragBehaviourGeneral screenDragController;
	#endregion
	#region For UnityEngine
	public GameObject ARCamera;
	public GameObject imageTarget;
	#endregion	
	#region For bio-audio and info-texboard
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	public GameObject infoContainer;
	public GameObject poleBase;
	/// <summary>
	/// Raw distance in world units between camera and target, recomputed every Update.
	/// </summary>
	private float distance;
	public TextMesh DistanceValue;
	public Material MAT_AudioIcon;
	public Material MAT_InfoIcon;
	public Texture AudioOriginal;
	public Texture AudioPlaying;
	public Texture AudioMute;
	public Texture InfoOriginal;
	public Texture InfoShowing;
	/// <summary>
	/// Starts at 30, so getDistanceInt reports a value inside the window until the first Update
	/// overwrites it.
	/// </summary>
	private int distanceInt = 30;
	/// <summary>
	/// Set true by playBios during a stay in the window and cleared by Update when the window is
	/// left, which lets the next entry start a clip again.
	/// </summary>
	private bool audioPlaying = false;
	
	/// <summary>
	/// Starts true, so ShowInformation fills nothing until Update has passed through the
	/// out-of-window branch once and cleared this flag.
	/// </summary>
	private bool InformationSwitch = true;

	public TextMesh infoText;
	public TextMesh infoNames;
	public Material avatarMat;

		
		/// <summary>
		/// These arrays run in parallel within each group: element i of each belongs to the
		/// character with index i. The switches read indices 0-4 for main and 0-5 for villain and
		/// gf, so each array needs at least that many entries.
		/// </summary>
		public AudioClip[] mainBioArray;
		public AudioClip[] villainBioArray;
		public AudioClip[] gfBioArray;
		
		/// <summary>
		/// One flag per character. Once a flag is set, playBios never plays that character's bio
		/// clip again, because nothing in this class clears it.
		/// </summary>
		public bool[] mainBioPlayed;
		public bool[] villainBioPlayed;
		public bool[] gfBioPlayed;
		
		
		public AudioClip[] mainActuallInfoArray;
		public AudioClip[] villainActuallInfoArray;
		public AudioClip[] gfActuallInfoArray;
		
		public TextAsset[] mainBioTextArray;
		public TextAsset[] villainBioTextArray;
		public TextAsset[] gfBioTextArray;
		
		/// <summary>
		/// Shown as the avatar when a group's index falls outside the handled cases.
		/// </summary>
		public Texture noOneTexture;
		
		public Texture[] mainBioTextureArray;
		public Texture[] villainBioTextureArray;
		public Texture[] gfBioTextureArray;
		
		public string[] mainBioNamesArray;
		public string[] villainBioNamesArray;
		public string[] gfBioNamesArray;
		
		public Color[] mainBioNameColorsArray;
		public Color[] villainBioNameColorsArray;
		public Color[] gfBioNameColorsArray;
	#endregion		
	#region For camera & image mismatching
	private Quaternion cameraRotation;
	#endregion
	#endregion
	#region Builtin Functions
	void Start () {
		// Stays hidden until Update finds the camera inside the distance window with tracking on.
		infoContainer.SetActive(false);
	}
	void Update () {
		cameraRotation = ARCamera.transform.rotation;
		// Gives the info panel the same rotation as the camera every frame, so it stays turned
		// toward the viewer.
		infoContainer.transform.rotation = cameraRotation;
		// Sets the pole base to world-aligned rotation every frame, undoing any rotation it
		// inherits from its parents.
		poleBase.transform.rotation = Quaternion.identity;
		distance = Vector3.Distance(ARCamera.transform.position, imageTarget.transform.position);
		// Truncates and then divides as integers: a distance of 1634.8 becomes 1634, and 1634 / 50
		// = 32. The window below, 30 to 45 inclusive, therefore covers truncated distances 1500
		// through 2299.
		distanceInt = ((int)distance)/50;
		DistanceValue.text = distanceInt.ToString();
		
		// The panel block below repeats this condition, so audio and panel switch on and off
		// together.
		if(distanceInt >= 30 && distanceInt <=45 && trackHandler.getTrackingState() == true){
			
			// Feeding audioPlaying in and storing the result back makes this run once per stay.
			// playBios returns true on every path, so later frames skip its body.
			audioPlaying = playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceInt, audioPlaying);
			MAT_AudioIcon.mainTexture = AudioPlaying;
		}
		else { 
			
			
			// Called on every frame spent outside the window or without tracking, not only on the
			// frame the window is left.
			screenDragController.setInfoTabBool(true);
			
			// Cuts any bio clip short as soon as the camera leaves the window or tracking is lost.
			this.audio.Stop();
			audioPlaying = false;
			MAT_AudioIcon.mainTexture = AudioOriginal;
		}
		
		if(distanceInt >= 30 && distanceInt <=45 && trackHandler.getTrackingState() == true){
			infoContainer.SetActive(true);
			
			// Uses the same once-per-stay pattern as the audio. Panel content is filled only on
			// the first frame of a stay, so switching character while staying in range does not
			// refresh text, avatar or name.
			InformationSwitch = ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceInt, InformationSwitch);
			MAT_InfoIcon.mainTexture = InfoShowing;
			DistanceValue.color = Color.green;	
			
		}
		else {
						
			infoContainer.SetActive(false);
			// Clearing the flag lets ShowInformation fill the panel again on the next entry.
			InformationSwitch = false;
			MAT_InfoIcon.mainTexture = InfoOriginal;
			DistanceValue.color = Color.white;
			
		}
		
		// Checked last, so the mute texture overrides whichever audio icon the branches above set.
		if(vbe.muteState == true){
			MAT_AudioIcon.mainTexture = AudioMute;
		}
		
	}
	#endregion
	
	/// <summary>
	/// Plays the bio clip of the selected character in the first active container, checking main,
	/// then villain, then gf, and only when state is false. A clip starts only if that character's
	/// played flag is still clear; the flag is set before playing. An index outside the cases plays
	/// nothing. For example, with main active, mainIndex 2 and mainBioPlayed[2] false, the flag is
	/// set and clip 2 plays; a later stay with the same index plays nothing. Every path returns
	/// true, so the result does not say whether a clip started.
	/// </summary>
	public bool playBios(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool state){
		
					
			if(mainContainer.activeInHierarchy == true && state == false){
				
				switch(mainIndex){
					case 0:
						if(mainBioPlayed[0] != true){
						mainBioPlayed[0] = true;						
						playAudioClip(mainBioArray[0]);
						}
						break;
					case 1:
						if(mainBioPlayed[1] != true){
						mainBioPlayed[1] = true;
						playAudioClip(mainBioArray[1]);						
						}
						break;
					case 2:
						if(mainBioPlayed[2] != true){
						mainBioPlayed[2] = true;
						playAudioClip(mainBioArray[2]);						
						}
						break;
					case 3:
						if(mainBioPlayed[3] != true){
						mainBioPlayed[3] = true;
						playAudioClip(mainBioArray[3]);						
						}
						break;
					case 4:
						if(mainBioPlayed[4] != true){
						mainBioPlayed[4] = true;
						playAudioClip(mainBioArray[4]);						
						}
						break;
					
				}
				
				return state = true;
				
				
			}
			else if(villainContainer.activeInHierarchy == true && state == false){
				
				switch(villainIndex){
					case 0:
						if(villainBioPlayed[0] != true){
						villainBioPlayed[0] = true;						
						playAudioClip(villainBioArray[0]);
						}
						break;
					case 1:
						if(villainBioPlayed[1] != true){
						villainBioPlayed[1] = true;
						playAudioClip(villainBioArray[1]);						
						}
						break;
					case 2:
						if(villainBioPlayed[2] != true){
						villainBioPlayed[2] = true;
						playAudioClip(villainBioArray[2]);						
						}
						break;
					case 3:
						if(villainBioPlayed[3] != true){
						villainBioPlayed[3] = true;
						playAudioClip(villainBioArray[3]);						
						}
						break;
					case 4:
						if(villainBioPlayed[4] != true){
						villainBioPlayed[4] = true;
						playAudioClip(villainBioArray[4]);						
						}
						break;
					case 5:
						if(villainBioPlayed[5] != true){
						villainBioPlayed[5] = true;
						playAudioClip(villainBioArray[5]);						
						}
						break;
					
				}
				
				return state = true;
				
				
			}
			
			else if(gfContainer.activeInHierarchy == true && state == false){
				
				switch(gfIndex){
					case 0:
						if(gfBioPlayed[0] != true){
						gfBioPlayed[0] = true;
						playAudioClip(gfBioArray[0]);
						}
						break;
					case 1:
						if(gfBioPlayed[1] != true){
						gfBioPlayed[1] = true;
						playAudioClip(gfBioArray[1]);
						}
						break;
					case 2:
						if(gfBioPlayed[2] != true){
						gfBioPlayed[2] = true;
						playAudioClip(gfBioArray[2]);
						}
						break;
					case 3:
						if(gfBioPlayed[3] != true){
						gfBioPlayed[3] = true;
						playAudioClip(gfBioArray[3]);
						}
						break;
					case 4:
						if(gfBioPlayed[4] != true){
						gfBioPlayed[4] = true;
						playAudioClip(gfBioArray[4]);
						}
						break;
					case 5:
						if(gfBioPlayed[5] != true){
						gfBioPlayed[5] = true;
						playAudioClip(gfBioArray[5]);
						}
						break;
					
				}
				
				return state = true;
				
				
			}
		
			// Also reached when state is already true or no container is active.
			return state = true;
		
	}
	
	/// <summary>
	/// Uses the same container order and state gate as playBios but keeps no played flags, so each
	/// call with state false restarts the selected clip from the ActuallInfo arrays. Returns true
	/// on every path.
	/// </summary>
	public bool playActuallInfo(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool state){
		
			if(mainContainer.activeInHierarchy == true && state == false){
				
				switch(mainIndex){
					case 0:
						playAudioClip(mainActuallInfoArray[0]);
						break;
					case 1:
						playAudioClip(mainActuallInfoArray[1]);
						break;
					case 2:
						playAudioClip(mainActuallInfoArray[2]);
						break;
					case 3:
						playAudioClip(mainActuallInfoArray[3]);
						break;
					case 4:
						playAudioClip(mainActuallInfoArray[4]);
						break;
				}
				
				return state = true;
				
				
			}
			else if(villainContainer.activeInHierarchy == true && state == false){
				
				switch(villainIndex){
					case 0:
						playAudioClip(villainActuallInfoArray[0]);
						break;
					case 1:
						playAudioClip(villainActuallInfoArray[1]);
						break;
					case 2:
						playAudioClip(villainActuallInfoArray[2]);
						break;
					case 3:
						playAudioClip(villainActuallInfoArray[3]);
						break;
					case 4:
					
						playAudioClip(villainActuallInfoArray[4]);
						break;
					case 5:
						playAudioClip(villainActuallInfoArray[5]);
						break;
				}
				
				return state = true;
				
				
			}
			
			else if(gfContainer.activeInHierarchy == true && state == false){
				
				switch(gfIndex){
					case 0:
						playAudioClip(gfActuallInfoArray[0]);
						break;
					case 1:
						playAudioClip(gfActuallInfoArray[1]);
						break;
					case 2:
						playAudioClip(gfActuallInfoArray[2]);
						break;
					case 3:
						playAudioClip(gfActuallInfoArray[3]);
						break;
					case 4:
						playAudioClip(gfActuallInfoArray[4]);
						break;
					case 5:
						playAudioClip(gfActuallInfoArray[5]);
						break;
				}
				
				return state = true;
				
				
			}
		
		return state = true;
	}
	
	/// <summary>
	/// Fills the info panel for the selected character of the first active container (main, then
	/// villain, then gf) when stateInfo is false. It sets the body text from the TextAsset, the
	/// avatar texture, the name and the name colour. The colour keeps the array's RGB but forces
	/// alpha to 1, so a colour stored with zero alpha still shows. For an unhandled index only the
	/// avatar changes, to noOneTexture; the previous text and name stay. Returns true on every
	/// path.
	/// </summary>
	public bool ShowInformation(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool stateInfo){
		
		if(mainContainer.activeInHierarchy == true && stateInfo == false){
				
				switch(mainIndex){
					
					case 0:
						TypeText(mainBioTextArray[0].text, infoText);
						avatarMat.mainTexture = mainBioTextureArray[0];
						infoNames.text = mainBioNamesArray[0];
						infoNames.color = new Color(mainBioNameColorsArray[0].r, mainBioNameColorsArray[0].g, mainBioNameColorsArray[0].b, 1);
						break;
						
					case 1:
						TypeText(mainBioTextArray[1].text, infoText);
						avatarMat.mainTexture = mainBioTextureArray[1];
						infoNames.text = mainBioNamesArray[1];
						infoNames.color = new Color(mainBioNameColorsArray[1].r, mainBioNameColorsArray[1].g, mainBioNameColorsArray[1].b, 1);
						break;
						
					case 2:
						TypeText(mainBioTextArray[2].text, infoText);
						avatarMat.mainTexture = mainBioTextureArray[2];
						infoNames.text = mainBioNamesArray[2];
						infoNames.color = new Color(mainBioNameColorsArray[2].r, mainBioNameColorsArray[2].g, mainBioNameColorsArray[2].b, 1);
						break;
						
					case 3:
					
						TypeText(mainBioTextArray[3].text, infoText);
						avatarMat.mainTexture = mainBioTextureArray[3];
						infoNames.text = mainBioNamesArray[3];
						infoNames.color = new Color(mainBioNameColorsArray[3].r, mainBioNameColorsArray[3].g, mainBioNameColorsArray[3].b, 1);
						break;
						
					case 4:
						TypeText(mainBioTextArray[4].text, infoText);
						avatarMat.mainTexture = mainBioTextureArray[4];
						infoNames.text = mainBioNamesArray[4];
						infoNames.color = new Color(mainBioNameColorsArray[4].r, mainBioNameColorsArray[4].g, mainBioNameColorsArray[4].b, 1);
						break;
						
					default:
						
						avatarMat.mainTexture = noOneTexture;
						break;
						
				}
				
				return stateInfo = true;
				
				
			}
			else if(villainContainer.activeInHierarchy == true && stateInfo == false){
				
				switch(villainIndex){
					
					case 0:
						TypeText(villainBioTextArray[0].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[0];
						infoNames.text = villainBioNamesArray[0];
						infoNames.color = new Color(villainBioNameColorsArray[0].r, villainBioNameColorsArray[0].g, villainBioNameColorsArray[0].b, 1);
						break;
						
					case 1:
						TypeText(villainBioTextArray[1].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[1];
						infoNames.text = villainBioNamesArray[1];
						infoNames.color = new Color(villainBioNameColorsArray[1].r, villainBioNameColorsArray[1].g, villainBioNameColorsArray[1].b, 1);
						break;
						
					case 2:
						TypeText(villainBioTextArray[2].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[2];
						infoNames.text = villainBioNamesArray[2];
						infoNames.color = new Color(villainBioNameColorsArray[2].r, villainBioNameColorsArray[2].g, villainBioNameColorsArray[2].b, 1);
						break;
						
					case 3:
						TypeText(villainBioTextArray[3].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[3];
						infoNames.text = villainBioNamesArray[3];
						infoNames.color = new Color(villainBioNameColorsArray[3].r, villainBioNameColorsArray[3].g, villainBioNameColorsArray[3].b, 1);
						break;
						
					case 4:
						TypeText(villainBioTextArray[4].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[4];
						infoNames.text = villainBioNamesArray[4];
						infoNames.color = new Color(villainBioNameColorsArray[4].r, villainBioNameColorsArray[4].g, villainBioNameColorsArray[4].b, 1);
						break;
						
					case 5:
						TypeText(villainBioTextArray[5].text, infoText);
						avatarMat.mainTexture = villainBioTextureArray[5];
						infoNames.text = villainBioNamesArray[5];
						infoNames.color = new Color(villainBioNameColorsArray[5].r, villainBioNameColorsArray[5].g, villainBioNameColorsArray[5].b, 1);
						break;
						
					default:
						
						avatarMat.mainTexture = noOneTexture;
						break;
						
				}
				
				return stateInfo = true;
				
				
			}
			
			else if(gfContainer.activeInHierarchy == true && stateInfo == false){
				
				switch(gfIndex){
					
					case 0:
						TypeText(gfBioTextArray[0].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[0];
						infoNames.text = gfBioNamesArray[0];
						infoNames.color = new Color(gfBioNameColorsArray[0].r, gfBioNameColorsArray[0].g, gfBioNameColorsArray[0].b, 1);
						break;
						
					case 1:
						TypeText(gfBioTextArray[1].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[1];
						infoNames.text = gfBioNamesArray[1];
						infoNames.color = new Color(gfBioNameColorsArray[1].r, gfBioNameColorsArray[1].g, gfBioNameColorsArray[1].b, 1);
						break;
						
					case 2:
						TypeText(gfBioTextArray[2].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[2];
						infoNames.text = gfBioNamesArray[2];
						infoNames.color = new Color(gfBioNameColorsArray[2].r, gfBioNameColorsArray[2].g, gfBioNameColorsArray[2].b, 1);
						break;
						
					case 3:
						TypeText(gfBioTextArray[3].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[3];
						infoNames.text = gfBioNamesArray[3];
						infoNames.color = new Color(gfBioNameColorsArray[3].r, gfBioNameColorsArray[3].g, gfBioNameColorsArray[3].b, 1);
						break;
						
					case 4:
						TypeText(gfBioTextArray[4].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[4];
						infoNames.text = gfBioNamesArray[4];
						infoNames.color = new Color(gfBioNameColorsArray[4].r, gfBioNameColorsArray[4].g, gfBioNameColorsArray[4].b, 1);
						break;
						
					case 5:
						TypeText(gfBioTextArray[5].text, infoText);
						avatarMat.mainTexture = gfBioTextureArray[5];
						infoNames.text = gfBioNamesArray[5];
						infoNames.color = new Color(gfBioNameColorsArray[5].r, gfBioNameColorsArray[5].g, gfBioNameColorsArray[5].b, 1);
						break;
						
					default:
						
						avatarMat.mainTexture = noOneTexture;
						break;
						
				}
				
				return stateInfo = true;
				
				
			}
			
			return stateInfo = true;
		
	}
	
	/// <summary>
	/// Sets the whole string in one assignment, so the text appears in a single frame.
	/// </summary>
	private void TypeText(string textString, TextMesh tMesh){
		
		tMesh.text = textString;
		
	}
	
	/// <summary>
	/// Returns the value computed by the latest Update, in the same units the window test uses.
	/// </summary>
	public int getDistanceInt(){
		return distanceInt;
	}
	
	/// <summary>
	/// Replaces the clip on this object's AudioSource through the legacy audio shortcut and plays
	/// it from the start, cutting off anything already playing.
	/// </summary>
	public void playAudioClip(AudioClip aClip){
		this.audio.clip = aClip;
		this.audio.Play();
	}
	
	public void audioStop(){
		this.audio.Stop();
	}
}
