using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/** Metaio_DistanceControllerScript
* 
* Simple Controller sets bool states when the main camera is within close-up range
* of the image target
*
* Used with characters prefab and OSX GUI object
* 
**/

public class Metaio_DistanceControllerScript : MonoBehaviour {
	
	//The mtaio GUI buttons class
	public MetaioGUIButtons mgb;
	
	//Get each container's controller class
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	public GFSwitcher gfSwitcherCTRL;
	
	public AnimationSpeedController animationController;
	
	//Srcipts to controll finger screen drags
	public Metaio_ScreenDragBehaviour screenDragController;
	
	//Cameras
	public GameObject ARCamera;
	public GameObject imageTarget;
	
	//Three Container Object
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	
	//What ever wrapper of the information object
	public GameObject infoContainer;
	
	//Poll ojects
	public GameObject poleBase;
	
	//nunber held in text mesh that indicates proximity for debugging purposes		
	public TextMesh DistanceValue;
	
	//Material to control audio icon behaviour
	public Material MAT_AudioIcon;
	
	//Material to control app information icon behaviour
	public Material MAT_InfoIcon;
	
	//Textures switched when playing audio bios etc...
	public Texture AudioOriginal;
	public Texture AudioPlaying;
	public Texture AudioMute;
	
	public Texture InfoOriginal;
	public Texture InfoShowing;
	
	//text mesh that holds bio text
	public TextMesh infoText;
	
	//text mesh that holds the performers name and sets the proper color
	public TextMesh infoNames;
	
	//Material asigned to box object creating vid informaton back ground
	public Material avatarMat;
	
	/*
	*Audio Bios
	*
	* Arrays hold appropriate audio file names
	*/
	public AudioClip[] mainBioArray;
	public AudioClip[] villainBioArray;
	public AudioClip[] gfBioArray;
	
	/*
	*Bios played?
	*
	* Arrays of bools used to monitor wether audio clips were played
	*/
	public bool[] mainBioPlayed;
	public bool[] villainBioPlayed;
	public bool[] gfBioPlayed;
	
	/*
	* Actull  Info
	* 
	* Audio clips of Acttul info name and position
	*/
	public AudioClip[] mainActuallInfoArray;
	public AudioClip[] villainActuallInfoArray;
	public AudioClip[] gfActuallInfoArray;
	
	
	//Arrays of text assets that hold the bio textFiles
	public TextAsset[] mainBioTextArray;
	public TextAsset[] villainBioTextArray;
	public TextAsset[] gfBioTextArray;
	
	/*
	* No One Texture
	* 
	* Used when no characters are available in the array. Displays question marks
	*
	*/ 
	public Texture noOneTexture;
	
	
	//Arrays of textures for main bios
	public Texture[] mainBioTextureArray;
	public Texture[] villainBioTextureArray;
	public Texture[] gfBioTextureArray;
	
	/*
	*String arrays of the cahecter names 
	*
	*/
	public string[] mainBioNamesArray;
	public string[] villainBioNamesArray;
	public string[] gfBioNamesArray;
	
	//Arrays of colors to set distinct color to each characters name in the information space
	public Color[] mainBioNameColorsArray;
	public Color[] villainBioNameColorsArray;
	public Color[] gfBioNameColorsArray;
	
	//A direct link to the plane the characters are standing on -> used to animate the floor to give an immersive depth
	public GameObject targetPlane;
	
	//holds the increment value for the animation
	private float rotateTargetPlane;
	
	/// <summary>
	/// Starts at 30, the low edge of the close-up band, until the first Update overwrites it from
	/// the measured distance.
	/// </summary>
	private int distanceInt = 30;
	private float distance;
	private bool audioPlaying;
	
	//BOOLEANS for on and off states of components
	private bool AnimationSwitch = true;
	private bool InformationSwitch = true;
	
	
	//Pole Base Rotation
	private Quaternion cameraRotation;
	
	// Use this for initialization
	void Start () {
		//invisible before proximity is met
		infoContainer.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		//get target plane floor animated
		if(!mgb.getAnimationButtonState()){
			// Adds 0.3 degrees per frame, so the spin speed depends on frame rate; at 60 fps the
			// plane turns 18 degrees a second.
			rotateTargetPlane += 0.3f;
			// Only the Y angle is set, so the floor spins flat about its vertical axis and any X
			// or Z tilt is cleared each frame.
			targetPlane.transform.eulerAngles = new Vector3(0, rotateTargetPlane, 0);	
		}
		
		/********************
		 * POLE ROTATION
		 * 
		 * On device we experienced 
		 * strange axes swaps, which resulted 
		 * in the characters turned over during 
		 * proximity check. 
		 * 
		 * This hack locks down the rotation of the 
		 * parent object
		 * 
		 *****************/
		
		//create quaternion instances of the main camera
		cameraRotation = ARCamera.transform.rotation;
		//use camera rotaton to make sure when proximity is met info container faces camera
		infoContainer.transform.rotation = cameraRotation;
		
		//hard lock down the pole base PARENT for all character rotations(hack because the rotation values swap whith device rotation)
		poleBase.transform.rotation = Quaternion.identity;

		
		/*
		 * 
		 * Calculate the distance between the main camera and image target
		 * feed this distance back to all containers under conditions
		 * 
		 */
		distance = Vector3.Distance(ARCamera.transform.position, imageTarget.transform.position);
		
		//the distance magic number
		distanceInt = (int)distance/50;
		
		//debugging distance value in the scene
		DistanceValue.text = distanceInt.ToString();
		
		/*
		 * 
		 * IF DISTANCE CHANGES 
		 * ASSIGN ONLY ONE BIO 
		 * PLAY AND SET BOOL
		 * OTHERWISE SWITCH ANIMATION AND BIO PLAY STATES
		 * 
		 */
		
		if(distanceInt >= 30 && distanceInt <= 45){
			// Stays false while the camera remains in range, so the close-up animation starts once
			// per approach. It is re-armed only when the camera leaves the band.
			if(AnimationSwitch){
			//Call newly created slow animation function
			onCloseUpCamera();
			AnimationSwitch = false;
			}
			
			//AUDIO INFORMATION
			audioPlaying = playBios(mgb.getCurrentIndex(), 
										 mgb.getCurrentIndexVillain(),
										 mgb.getCurrentIndexGF(), distanceInt, audioPlaying);
			
			//Change Audio Icon	
			MAT_AudioIcon.mainTexture = AudioPlaying;
		}else{
			
			//telling the steering scrip to remove information 
			//by default state information boolean is true
			screenDragController.setInfoTabBool(true);
			
			// Leaving range cuts any bio mid-clip. The played flags in the bool arrays are left
			// set, so a bio that was cut off does not replay.
			audio.Stop();
			audioPlaying = false;
			AnimationSwitch = true;
			
			//Change Audio Icon	
			MAT_AudioIcon.mainTexture = AudioOriginal;
			
		}
		
		// Same band as the audio check above. Info display and audio enter and leave range
		// together.
		if(distanceInt >= 30 && distanceInt <= 45){
			
			//set active to show information writing
			infoContainer.SetActive(true);
			
			//ACTUALL INFORMATION
			InformationSwitch = ShowInformation(mgb.getCurrentIndex(), 
													mgb.getCurrentIndexVillain(),
													mgb.getCurrentIndexGF(), distanceInt, InformationSwitch);
			
			//Change Info Icon	
			MAT_InfoIcon.mainTexture = InfoShowing;
			
			DistanceValue.color = Color.green;
		}else{
			//set inactive to hide information writing
			infoContainer.SetActive(false);
			// Clearing this re-arms ShowInformation for the next approach. It starts as true in
			// its declaration, so if the camera begins in range, no info is shown until it has
			// left the band once.
			InformationSwitch = false;
			
			//Change Info Icon	
			MAT_InfoIcon.mainTexture = InfoOriginal;
			
			DistanceValue.color = Color.white;
		}
		
		/*IF MUTED*/
		if(mgb.getMuteState()){
			// Runs after both branches, so the mute icon always wins over the playing and original
			// icons.
			MAT_AudioIcon.mainTexture = AudioMute;
		}
	}
	
	
	
	/*
	 * PLAY BIO
	 * 
	 * Plays the bio of the current character 
	 * of the active container, once per character.
	 * 
	 * 
	 */
	
	public bool playBios(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool state){
		
		//Main performers bio
		if(mainContainer.activeInHierarchy && !state){

					// Scans only indices 0 to 5, so mainBioArray and mainBioPlayed need at least 6
					// entries. Any other index plays nothing, but the method still returns true.
					for(int j = 0; j < 6; j++){
						if (mainIndex == j) {
							if(!mainBioPlayed[j]){
								mainBioPlayed[j] = true;
								playAudioClip(mainBioArray[j]);
							}
						}
					}
			// Returning here means only the first active container is handled, with main checked
			// before villain and villain before gf.
			return state = true;
		}
		
		//villain bios
		if(villainContainer.activeInHierarchy && !state){

					// Villain arrays need at least 9 entries for indices 0 to 8.
					for(int k = 0; k < 9; k++){
						if (villainIndex == k) {
							if(!villainBioPlayed[k]){
								villainBioPlayed[k] = true;
								playAudioClip(villainBioArray[k]);
								}
						}
					}
			return state = true;
		}
		
		//gf bios
		if(gfContainer.activeInHierarchy && !state){

					// Gf arrays need at least 7 entries for indices 0 to 6.
					for(int l = 0; l < 7; l++){
						if (gfIndex == l) {
						
							if(!gfBioPlayed[l]){
								gfBioPlayed[l] = true;
								playAudioClip(gfBioArray[l]);
								}
						}
					}
			return state = true;
		}
		// Returns true even when no container is active, so the caller stays latched until it
		// leaves range.
		return state = true;
	}
	
	
	/*
	* PLAY ACTUAL INFO
	*
	* plays voice over audio file with each proximity element
	*
	*/
	public bool playActuallInfo(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool state){
		//Main performers bio
		if(mainContainer.activeInHierarchy && !state){
			// Unlike playBios, there is no played flag here, so the clip plays every time this is
			// called with state false.
			for(int j = 0; j < 6; j++){
				if (mainIndex == j) {
							playAudioClip(mainActuallInfoArray[j]);
						}
					}
			return state = true;
		}
		
		//villain bios
		if(villainContainer.activeInHierarchy && !state){
					for(int k = 0; k < 9; k++){
						if (villainIndex == k) {
							playAudioClip(villainActuallInfoArray[k]);
						}
					}
			return state = true;
		}
		
		//gf bios
		if(gfContainer.activeInHierarchy && !state){

					for(int l = 0; l < 7; l++){
						if (gfIndex == l) {
							playAudioClip(gfActuallInfoArray[l]);
						}
					}
			return state = true;
		}
		return state = true;
		
	}
	
	
	/*
	 * 
	 * SHOW INFORMATION
	 * 
	 * 
	 * 
	 * Assigns a string from a text file to the text object
	 * positioned in the scene
	 * 
	 * 
	 */
	
	public bool ShowInformation(int mainIndex, int villainIndex, int gfIndex, int distanceIn, bool stateInfo){
		//Main performers bio
		if(mainContainer.activeInHierarchy && !stateInfo){
			// Cases 0 to 5 read index 0 to 5 of the main text, texture, name and colour arrays, so
			// each needs at least 6 entries.
			switch(mainIndex){
			case 0:
				TypeText(mainBioTextArray[0].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[0];
				infoNames.text = mainBioNamesArray[0];
				// The alpha is forced to 1 so the name is never drawn transparent, whatever alpha
				// the colour entry holds.
				infoNames.color = new Color(mainBioNameColorsArray[0].r, mainBioNameColorsArray[0].g, mainBioNameColorsArray[0].b, 1f);
				break;
			case 1:
				TypeText(mainBioTextArray[1].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[1];
				infoNames.text = mainBioNamesArray[1];
				infoNames.color = new Color(mainBioNameColorsArray[1].r, mainBioNameColorsArray[1].g, mainBioNameColorsArray[1].b, 1f);
				break;
			case 2:
				TypeText(mainBioTextArray[2].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[2];
				infoNames.text = mainBioNamesArray[2];
				infoNames.color = new Color(mainBioNameColorsArray[2].r, mainBioNameColorsArray[2].g, mainBioNameColorsArray[2].b, 1f);
				break;
			case 3:
				TypeText(mainBioTextArray[3].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[3];
				infoNames.text = mainBioNamesArray[3];
				infoNames.color = new Color(mainBioNameColorsArray[3].r, mainBioNameColorsArray[3].g, mainBioNameColorsArray[3].b, 1f);
				break;
			case 4:
				TypeText(mainBioTextArray[4].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[4];
				infoNames.text = mainBioNamesArray[4];
				infoNames.color = new Color(mainBioNameColorsArray[4].r, mainBioNameColorsArray[4].g, mainBioNameColorsArray[4].b, 1f);
				break;
			case 5:
				TypeText(mainBioTextArray[5].text, infoText);
				avatarMat.mainTexture = mainBioTextureArray[5];
				infoNames.text = mainBioNamesArray[5];
				infoNames.color = new Color(mainBioNameColorsArray[5].r, mainBioNameColorsArray[5].g, mainBioNameColorsArray[5].b, 1f);
				break;
			// An out-of-range index shows only the question-mark picture. The text, name and
			// colour from the previous character stay on screen.
			default:
				avatarMat.mainTexture = noOneTexture;
				break;	
			}
			return stateInfo = true;
		}
		
		//villain bios
		if(villainContainer.activeInHierarchy && !stateInfo){
			// Cases 0 to 8 need at least 9 entries in each villain array.
			switch(villainIndex){
			case 0:
				TypeText(villainBioTextArray[0].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[0];
				infoNames.text = villainBioNamesArray[0];
				infoNames.color = new Color(villainBioNameColorsArray[0].r, villainBioNameColorsArray[0].g, villainBioNameColorsArray[0].b, 1f);
				break;
			case 1:
				TypeText(villainBioTextArray[1].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[1];
				infoNames.text = villainBioNamesArray[1];
				infoNames.color = new Color(villainBioNameColorsArray[1].r, villainBioNameColorsArray[1].g, villainBioNameColorsArray[1].b, 1f);
				break;
			case 2:
				TypeText(villainBioTextArray[2].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[2];
				infoNames.text = villainBioNamesArray[2];
				infoNames.color = new Color(villainBioNameColorsArray[2].r, villainBioNameColorsArray[2].g, villainBioNameColorsArray[2].b, 1f);
				break;
			case 3:
				TypeText(villainBioTextArray[3].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[3];
				infoNames.text = villainBioNamesArray[3];
				infoNames.color = new Color(villainBioNameColorsArray[3].r, villainBioNameColorsArray[3].g, villainBioNameColorsArray[3].b, 1f);
				break;
			case 4:
				TypeText(villainBioTextArray[4].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[4];
				infoNames.text = villainBioNamesArray[4];
				infoNames.color = new Color(villainBioNameColorsArray[4].r, villainBioNameColorsArray[4].g, villainBioNameColorsArray[4].b, 1f);
				break;
			case 5:
				TypeText(villainBioTextArray[5].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[5];
				infoNames.text = villainBioNamesArray[5];
				infoNames.color = new Color(villainBioNameColorsArray[5].r, villainBioNameColorsArray[5].g, villainBioNameColorsArray[5].b, 1f);
				break;
			case 6:
				TypeText(villainBioTextArray[6].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[6];
				infoNames.text = villainBioNamesArray[6];
				infoNames.color = new Color(villainBioNameColorsArray[6].r, villainBioNameColorsArray[6].g, villainBioNameColorsArray[6].b, 1f);
				break;
			case 7:
				TypeText(villainBioTextArray[7].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[7];
				infoNames.text = villainBioNamesArray[7];
				infoNames.color = new Color(villainBioNameColorsArray[7].r, villainBioNameColorsArray[7].g, villainBioNameColorsArray[7].b, 1f);
				break;
			case 8:
				TypeText(villainBioTextArray[8].text, infoText);
				avatarMat.mainTexture = villainBioTextureArray[8];
				infoNames.text = villainBioNamesArray[8];
				infoNames.color = new Color(villainBioNameColorsArray[8].r, villainBioNameColorsArray[8].g, villainBioNameColorsArray[8].b, 1f);
				break;
			default:
				avatarMat.mainTexture = noOneTexture;
				break;	
			}
			return stateInfo = true;
		}
		
		//gf bios
		if(gfContainer.activeInHierarchy && !stateInfo){
			// Cases 0 to 6 need at least 7 entries in each gf array.
			switch(gfIndex){
			case 0:
				TypeText(gfBioTextArray[0].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[0];
				infoNames.text = gfBioNamesArray[0];
				infoNames.color = new Color(gfBioNameColorsArray[0].r, gfBioNameColorsArray[0].g, gfBioNameColorsArray[0].b, 1f);
				break;
			case 1:
				TypeText(gfBioTextArray[1].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[1];
				infoNames.text = gfBioNamesArray[1];
				infoNames.color = new Color(gfBioNameColorsArray[1].r, gfBioNameColorsArray[1].g, gfBioNameColorsArray[1].b, 1f);
				break;
			case 2:
				TypeText(gfBioTextArray[2].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[2];
				infoNames.text = gfBioNamesArray[2];
				infoNames.color = new Color(gfBioNameColorsArray[2].r, gfBioNameColorsArray[2].g, gfBioNameColorsArray[2].b, 1f);
				break;
			case 3:
				TypeText(gfBioTextArray[3].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[3];
				infoNames.text = gfBioNamesArray[3];
				infoNames.color = new Color(gfBioNameColorsArray[3].r, gfBioNameColorsArray[3].g, gfBioNameColorsArray[3].b, 1f);
				break;
			case 4:
				TypeText(gfBioTextArray[4].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[4];
				infoNames.text = gfBioNamesArray[4];
				infoNames.color = new Color(gfBioNameColorsArray[4].r, gfBioNameColorsArray[4].g, gfBioNameColorsArray[4].b, 1f);
				break;
			case 5:
				TypeText(gfBioTextArray[5].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[5];
				infoNames.text = gfBioNamesArray[5];
				infoNames.color = new Color(gfBioNameColorsArray[5].r, gfBioNameColorsArray[5].g, gfBioNameColorsArray[5].b, 1f);
				break;
			case 6:
				TypeText(gfBioTextArray[6].text, infoText);
				avatarMat.mainTexture = gfBioTextureArray[6];
				infoNames.text = gfBioNamesArray[6];
				infoNames.color = new Color(gfBioNameColorsArray[6].r, gfBioNameColorsArray[6].g, gfBioNameColorsArray[6].b, 1f);
				break;
			default:
				avatarMat.mainTexture = noOneTexture;
				break;	
			}
			return stateInfo = true;
		}
		// True is returned even when no container matched, which latches the caller's flag the
		// same way as playBios.
		return stateInfo = true;
	}
	
	
	/*
	 * ON CLOSE UP CAMERA
	 * 
	 * Invokes slow animation for 
	 * the characters to animate 
	 * real slow inside the 
	 * close up state of the camera
	 * 
	 */
	public void onCloseUpCamera(){
		
		//Get the current index of 
		//each character for each 
		//container
		int mainIndx = mgb.getCurrentIndex();
		int villainIndx = mgb.getCurrentIndexVillain();
		int gfIndx = mgb.getCurrentIndexGF();
		
		// These are independent ifs, not else-ifs, so if more than one container is active, each
		// one's character animates.
		if(mainContainer.activeInHierarchy){
			
			animationController.playAnimation(characterSwitcherCTRL.getCurrentCharacter(mainIndx), "onCloseUp");
		}
		
		if(villainContainer.activeInHierarchy){
		
			animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndx), "onCloseUp");
			// Villain indices 1 and 2, and 3 and 4, are animated as pairs. Selecting either index
			// of a pair also plays its partner.
			if(villainIndx == 1 || villainIndx == 3){
				animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndx+1), "onCloseUp");
			}
			if(villainIndx == 2 || villainIndx == 4){
				animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(villainIndx-1), "onCloseUp");
			}
		}
		
		if(gfContainer.activeInHierarchy){
		
			animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndx), "onCloseUp");
			// Gf indices 1 and 2 form a pair that animates together.
			if(gfIndx == 1){
				animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndx+1), "onCloseUp");
			}
			if(gfIndx == 2){
				animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(gfIndx-1), "onCloseUp");
			}
		}
	}
	
	
	
	/* 
	 * Type Text
	 * 
	 * Assigns the text loaded in from txt files to the text mesh
	 *	
	 */
	void TypeText(string textString, TextMesh tMesh){
		tMesh.text = textString;
	}
	
	
	/*
	* DISTANCE INT
	*
	* a very silly way to get ahold of the distance between main camera and target outside the script
	*
	*
	*/
	public int getDistanceInt(){
		return distanceInt;
	}
	
	/*
	*PLAY AUDIO CLIP
	*
	* plays audio file taken in from array indexes
	*/
	public void playAudioClip(AudioClip aClip){
		// Assigning a new clip replaces whatever was playing, so only one bio or info clip sounds
		// at a time.
		audio.clip = aClip;
		audio.Play();
	}
	
	/*
	*AUDIO STOP
	*
	* stops the audio on main camera
	*/
	public void audioStop(){
		audio.Stop();
	}
	
	/*
	 * Delay timer function
	 * 
	 */
	IEnumerator timeDelay(float delay){
		// Only suspends inside this coroutine; the code that starts it does not wait for the
		// delay.
		yield return new WaitForSeconds(delay);
	}
	
}
