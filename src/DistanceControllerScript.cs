/*
 * Drives the augmented-reality close-up behaviour from the camera's distance to the tracked image
 * target. Each frame Update reads the tracking state from trackHandler and the selected indices
 * from vbe, and turns the camera-to-target distance into a coarse integer. Inside the range 15 to
 * 60 it fires the close-up animation once, starts a biography clip once and fills the info panel
 * once per entry into range. The flags AnimationSwitch, audioPlaying and InformationSwitch carry
 * that once-per-entry state between frames, and the out-of-range branches reset them. The
 * character set used is the one whose container, mainContainer, villainContainer or gfContainer,
 * is active in the hierarchy.
 */
using UnityEngine;
using System.Collections;

public class DistanceControllerScript : MonoBehaviour {

	public VirtualButtonEventHandler vbe;
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	public GFSwitcher gfSwitcherCTRL;
	public AnimationSpeedController animationController;
	public DefaultTrackableEventHandler trackHandler;
	public ScreenDragBehaviour screenDragController;

	public GameObject ARCamera;
	public GameObject imageTarget;
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	public GameObject infoContainer;
	public GameObject poleBase;
	public GameObject targetPlane;
	public TextMesh DistanceValue;

	public Material MAT_AudioIcon;
	public Material MAT_InfoIcon;

	public Texture AudioOriginal;
	public Texture AudioPlaying;
	public Texture AudioMute;
	public Texture InfoOriginal;
	public Texture InfoShowing;

	/// <summary>
	/// Distance bucket shown on DistanceValue and returned by getDistanceInt; it holds 30 until the
	/// first Update overwrites it.
	/// </summary>
	private int distanceInt = 30;
	
	/// <summary>
	/// True means the close-up animation has not yet fired for the current stay in range; it starts
	/// true, so the first entry triggers onCloseUpCamera.
	/// </summary>
	private bool AnimationSwitch = true;
	/// <summary>
	/// Passed to ShowInformation as its done flag; because it starts true, the panel text is first
	/// filled only after one out-of-range frame has set it to false.
	/// </summary>
	private bool InformationSwitch = true;
	
	
	public TextMesh infoText;
	public TextMesh infoNames;
	public Material avatarMat;
	
	public AudioClip[] mainBioArray;
	
	public AudioClip[] villainBioArray;
		
	public AudioClip[] gfBioArray;
	
	/// <summary>
	/// One flag per entry of mainBioArray. playBios sets a flag before playing, so each clip plays
	/// at most once, and nothing in this class clears the flags. Needs at least six entries, since
	/// playBios indexes up to 5.
	/// </summary>
	public bool[] mainBioPlayed;
	
	/// <summary>
	/// Same role for villainBioArray; needs at least nine entries, since playBios indexes up to 8.
	/// </summary>
	public bool[] villainBioPlayed;
	
	/// <summary>
	/// Same role for gfBioArray; needs at least seven entries, since playBios indexes up to 6.
	/// </summary>
	public bool[] gfBioPlayed;
	
	public AudioClip[] mainActuallInfoArray;
	
	public AudioClip[] villainActuallInfoArray;
	
	public AudioClip[] gfActuallInfoArray;
	
	public TextAsset[] mainBioTextArray;
	
	public TextAsset[] villainBioTextArray;
	
	public TextAsset[] gfBioTextArray;
	
	public Texture noOneTexture;
	
	public Texture[] mainBioTextureArray;
	
	public Texture[] villainBioTextureArray;
	
	public Texture[] gfBioTextureArray;
	
	public string[] mainBioNamesArray;
	
	public string[] villainBioNamesArray;
		
	public string[] gfBioNamesArray;
	
	/// <summary>
	/// Only the r, g and b of these colors are used; ShowInformation forces alpha to 1.
	/// </summary>
	public Color[] mainBioNameColorsArray;
	
	public Color[] villainBioNameColorsArray;
	
	public Color[] gfBioNameColorsArray;
	
	
	
	
	/// <summary>
	/// Accumulated yaw in degrees applied to targetPlane; it grows without bound by 0.3 per tracked
	/// frame.
	/// </summary>
	private float rotateTargetPlane = 0f;
	private float distance;
	/// <summary>
	/// True once playBios has run for the current stay in range; playBios returns true on every
	/// path, so a bio is chosen only on the entry frame.
	/// </summary>
	private bool audioPlaying;
	private bool state;
	private Quaternion cameraRotation;
	
	// Use this for initialization
	void Start () {
		
		// The info panel stays hidden until Update finds the target tracked and in range.
		infoContainer.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		state = trackHandler.getTrackingState();
		
		
		
		// Spins the target plane only while tracked and while vbe reports the animation button
		// state as false; the step is per frame, so the spin speed depends on frame rate.
		if( state && (vbe.getAnimationButtonState() == false) ){
			rotateTargetPlane = rotateTargetPlane + (0.3f);
			targetPlane.transform.eulerAngles = new Vector3(0,rotateTargetPlane,0);
		}
		
		
		
		
		
		cameraRotation = ARCamera.transform.rotation;
		
		// Copies the camera's world rotation so the info panel keeps facing the viewer as the
		// device moves.
		infoContainer.transform.rotation = cameraRotation;
		
		// Resets the pole base to a world-aligned rotation each frame, cancelling any rotation
		// inherited from its parents.
		poleBase.transform.rotation = Quaternion.identity;
		
		distance = Vector3.Distance(ARCamera.transform.position, imageTarget.transform.position);
		
		// Truncates, then divides by 50 in integer arithmetic: a distance of 1234.7 becomes 1234
		// and then 24. The range 15..60 below therefore covers raw distances from 750 up to just
		// under 3050 scene units.
		distanceInt = ((int)(distance))/50;
		
		DistanceValue.text = distanceInt.ToString();
		
		
		// On the entry frame the close-up animation fires once and playBios picks a clip; on later
		// frames in range playBios receives true and does nothing. The audio icon is set every
		// frame here, but the mute check at the end may replace it.
		if( (distanceInt >= 15 && distanceInt <= 60) && trackHandler.getTrackingState() == true){
			if(AnimationSwitch){
				onCloseUpCamera();
				AnimationSwitch = false;
			}
			audioPlaying = playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceInt, audioPlaying);
			MAT_AudioIcon.mainTexture = AudioPlaying;
		}else{
			// Leaving range or losing tracking stops audio and rearms both the animation flag and
			// the bio flag, so the next entry replays the close-up and tries a bio again; bios
			// already played stay skipped by their played flags.
			screenDragController.setInfoTabBool(true);
			audio.Stop();
			audioPlaying = false;
			AnimationSwitch = true;
			MAT_AudioIcon.mainTexture = AudioOriginal;
		}
		
		
		
		
		
		// Same condition as the audio block, evaluated again with a fresh tracking query; the
		// panel is activated before ShowInformation fills it.
		if( (distanceInt >= 15 && distanceInt <= 60) && trackHandler.getTrackingState() == true){
			infoContainer.SetActive(true);
			InformationSwitch = ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceInt, InformationSwitch);
			MAT_InfoIcon.mainTexture = InfoShowing;
			DistanceValue.color = Color.green;
			
		}else{
			infoContainer.SetActive(false);
			InformationSwitch = false;
			MAT_InfoIcon.mainTexture = InfoOriginal;
			DistanceValue.color = Color.white;
		}
		
		
		
		// Checked last so the mute texture overrides whichever audio icon the range check set this
		// frame.
		if(vbe.getMuteState() == true){
			MAT_AudioIcon.mainTexture = AudioMute;
		}
	}
	
	/// <summary>
	/// Plays the biography clip of the selected character from the first active container, checked
	/// in the order main, villain, gf, and only when state is false. For villainIndex 3 with
	/// villainBioPlayed[3] false, it marks the flag and plays villainBioArray[3]; on a second entry
	/// the flag blocks it. Indices without a case play nothing. Every path returns true, including
	/// when no container is active, and that is how Update marks the bio step done for this stay in
	/// range.
	/// </summary>
	public bool playBios(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool state){
		
		
		if(mainContainer.activeInHierarchy == true && state == false){
			
			switch(mainIndex){
			case 0:
				if(!mainBioPlayed[0]){
					mainBioPlayed[0] = true;
					playAudioClip(mainBioArray[0]);
				}
				break;
			case 1:
				if(!mainBioPlayed[1]){
					mainBioPlayed[1] = true;
					playAudioClip(mainBioArray[1]);
				}
				break;
			case 2:
				if(!mainBioPlayed[2]){
					mainBioPlayed[2] = true;
					playAudioClip(mainBioArray[2]);
				}
				break;
			case 3:
				if(!mainBioPlayed[3]){
					mainBioPlayed[3] = true;
					playAudioClip(mainBioArray[3]);
				}
				break;
			case 4:
				if(!mainBioPlayed[4]){
					mainBioPlayed[4] = true;
					playAudioClip(mainBioArray[4]);
				}
				break;
			case 5:
				if(!mainBioPlayed[5]){
					mainBioPlayed[5] = true;
					playAudioClip(mainBioArray[5]);
				}
				break;
			}
			
			return state = true;
		}else if(villainContainer.activeInHierarchy == true && state == false){
			
			switch(villainIndex){
			case 0:
				if(!villainBioPlayed[0]){
					villainBioPlayed[0] = true;
					playAudioClip(villainBioArray[0]);
				}
			break;
			case 1:
				if(!villainBioPlayed[1]){
					villainBioPlayed[1] = true;
					playAudioClip(villainBioArray[1]);
				}
			break;
			case 2:
				if(!villainBioPlayed[2]){
					villainBioPlayed[2] = true;
					playAudioClip(villainBioArray[2]);
				}
			break;
			case 3:
				if(!villainBioPlayed[3]){
					villainBioPlayed[3] = true;
					playAudioClip(villainBioArray[3]);
				}
			break;
			case 4:
				if(!villainBioPlayed[4]){
					villainBioPlayed[4] = true;
					playAudioClip(villainBioArray[4]);
				}
			break;
			case 5:
				if(!villainBioPlayed[5]){
					villainBioPlayed[5] = true;
					playAudioClip(villainBioArray[5]);
				}
			break;
			case 6:
				if(!villainBioPlayed[6]){
					villainBioPlayed[6] = true;
					playAudioClip(villainBioArray[6]);
				}
			break;
			case 7:
				if(!villainBioPlayed[7]){
					villainBioPlayed[7] = true;
					playAudioClip(villainBioArray[7]);
				}
			break;
			case 8:
				if(!villainBioPlayed[8]){
					villainBioPlayed[8] = true;
					playAudioClip(villainBioArray[8]);
				}
			break;
			}
			
			return state = true;
		}else if(gfContainer.activeInHierarchy == true && state == false){
			
			switch(gfIndex){
			case 0:
				if(!gfBioPlayed[0]){
					gfBioPlayed[0] = true;
					playAudioClip(gfBioArray[0]);
				}
				break;
			case 1:
				if(!gfBioPlayed[1]){
					gfBioPlayed[1] = true;
					playAudioClip(gfBioArray[1]);
				}
				break;
			case 2:
				if(!gfBioPlayed[2]){
					gfBioPlayed[2] = true;
					playAudioClip(gfBioArray[2]);
				}
				break;
			case 3:
				if(!gfBioPlayed[3]){
					gfBioPlayed[3] = true;
					playAudioClip(gfBioArray[3]);
				}
				break;
			case 4:
				if(!gfBioPlayed[4]){
					gfBioPlayed[4] = true;
					playAudioClip(gfBioArray[4]);
				}
				break;
			case 5:
				if(!gfBioPlayed[5]){
					gfBioPlayed[5] = true;
					playAudioClip(gfBioArray[5]);
				}
				break;
			case 6:
				if(!gfBioPlayed[6]){
					gfBioPlayed[6] = true;
					playAudioClip(gfBioArray[6]);
				}
				break;
			}
			return state = true;
		}
		
		return state = true;
	}
	
	
	/// <summary>
	/// Same container selection and true-on-every-path return as playBios, but without played
	/// flags, so the chosen clip restarts on each call made with state false. Indices without a
	/// case play nothing.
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
			case 5:
				playAudioClip(mainActuallInfoArray[5]);
				break;
			}
			
			return state = true;
		}else if(villainContainer.activeInHierarchy == true && state == false){
			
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
			case 6:
				playAudioClip(villainActuallInfoArray[6]);
			break;
			case 7:
				playAudioClip(villainActuallInfoArray[7]);
			break;
			case 8:
				playAudioClip(villainActuallInfoArray[8]);
			break;
			}
			
			return state = true;
		}else if(gfContainer.activeInHierarchy == true && state == false){
			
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
			case 6:
				playAudioClip(gfActuallInfoArray[6]);
				break;
			}
			return state = true;
		}
		
		return state = true;
	}
	
	
	/// <summary>
	/// When stateInfo is false, fills the info panel for the first active container: body text from
	/// the matching TextAsset, the avatar texture, the name, and the name color with alpha forced
	/// to 1. An index without a case, such as gfIndex 7, only swaps the avatar to noOneTexture and
	/// leaves the previous text and name in place. Returns true on every path, so Update refills
	/// the panel only on the first frame of each stay in range.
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
			case 5:
				TypeText(mainBioTextArray[5].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[5];
				infoNames.text = mainBioNamesArray[5];
				infoNames.color = new Color(mainBioNameColorsArray[5].r, mainBioNameColorsArray[5].g, mainBioNameColorsArray[5].b, 1);
			break;
			default:
				avatarMat.mainTexture = noOneTexture;
			break;
			}
			
			return stateInfo = true;
		}else if(villainContainer.activeInHierarchy == true && stateInfo == false){
			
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
			case 6:
				TypeText(villainBioTextArray[6].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[6];
				infoNames.text = villainBioNamesArray[6];
				infoNames.color = new Color(villainBioNameColorsArray[6].r, villainBioNameColorsArray[6].g, villainBioNameColorsArray[6].b, 1);
			break;
			case 7:
				TypeText(villainBioTextArray[7].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[7];
				infoNames.text = villainBioNamesArray[7];
				infoNames.color = new Color(villainBioNameColorsArray[7].r, villainBioNameColorsArray[7].g, villainBioNameColorsArray[7].b, 1);
			break;
			case 8:
				TypeText(villainBioTextArray[8].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[8];
				infoNames.text = villainBioNamesArray[8];
				infoNames.color = new Color(villainBioNameColorsArray[8].r, villainBioNameColorsArray[8].g, villainBioNameColorsArray[8].b, 1);
			break;
			default:
				avatarMat.mainTexture = noOneTexture;
			break;
			}
			
			
			return stateInfo = true;
		}else if(gfContainer.activeInHierarchy == true && stateInfo == false){
			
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
			case 6:
				TypeText(gfBioTextArray[6].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[6];
				infoNames.text = gfBioNamesArray[6];
				infoNames.color = new Color(gfBioNameColorsArray[6].r, gfBioNameColorsArray[6].g, gfBioNameColorsArray[6].b, 1);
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
	/// Plays the onCloseUp animation on the selected character of each active container. Unlike
	/// playBios, the three checks are independent, so more than one set can animate. Paired
	/// characters animate together: villains 1 and 2, villains 3 and 4, and gf 1 and 2. For
	/// villainIndex 3 it animates 3 and then 4.
	/// </summary>
	public void onCloseUpCamera(){
		int mainIndex = vbe.getCurrentIndex();
		int villainIndex = vbe.getCurrentIndexVillain();
		int gfIndex = vbe.getCurrentIndexGF();
		
		if(mainContainer.activeInHierarchy == true){
			animationController.playAnimation(characterSwitcherCTRL.getCurrentCharacter(mainIndex), "onCloseUp");
		}
		
		
			
		if(villainContainer.activeInHierarchy == true){
			animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndex), "onCloseUp");
			if(villainIndex == 1 || villainIndex == 3){
				animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndex + 1), "onCloseUp");
			}
			
			if(villainIndex == 2 || villainIndex == 4){
				animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndex - 1), "onCloseUp");
			}
		}
			
		if(gfContainer.activeInHierarchy == true){
			animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndex), "onCloseUp");
			if(gfIndex == 1){
				animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndex + 1), "onCloseUp");
			}
			
			if(gfIndex == 2){
				animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndex - 1), "onCloseUp");
			}
		}
	}
	
	
	/// <summary>
	/// Assigns the whole string to the given text mesh at once.
	/// </summary>
	private void TypeText(string textString, TextMesh tMesh){
		
		tMesh.text = textString;
	}
	
	
	/// <summary>
	/// Returns the bucket computed in the most recent Update.
	/// </summary>
	public int getDistanceInt(){
		return distanceInt;
	}
	
	/// <summary>
	/// Replaces the clip on this object's AudioSource and starts it from the beginning, cutting off
	/// any clip already playing.
	/// </summary>
	public void playAudioClip(AudioClip aClip){
		audio.clip = aClip;
		audio.Play();
	}
	
	public void audioStop(){
		audio.Stop();
	}
	
	/// <summary>
	/// Coroutine that waits the given number of seconds and then ends with no further action.
	/// </summary>
	IEnumerator timeDelay(float delay) {
        yield return new WaitForSeconds(delay);
    }
}
