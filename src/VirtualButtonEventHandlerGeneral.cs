/*
 * Handles presses and releases of the virtual buttons under this object and keeps three wrapping
 * indexes into the main, villain and GF arrays of their switchers. Start seeds the indexes from
 * the initiator script and registers this handler with each child VirtualButtonBehaviour. Next and
 * Previous move all three indexes together and pass them to the switchers, then reset the
 * information tab and call the distance controller's audioStop, ShowInformation and playBios with
 * the new indexes. The Main, Villain and GF buttons show one container and hide the other two,
 * Mute and Tree each toggle a flag, and any release restores text colours and button textures.
 * Getters and setters expose the indexes, characters and container states to other scripts.
 */
using UnityEngine;


//A version of VirtualButton Event handler
// each event of virtual button triggers various Actions


public class VirtualButtonEventHandlerGeneral : MonoBehaviour, IVirtualButtonEventHandler {

	//CONTROLLERS
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcherGeneral villainSwitcherCTRL;
	public GFSwitcherGeneral gfSwitcherCTRL;
	public InitiatorScriptGeneral initiatorScriptCTRL;
	/// <summary>
	/// getDistanceInt is read again at every switch, so ShowInformation and playBios get the
	/// distance at that moment.
	/// </summary>
	public DistanceControllerScriptGeneral distanceController;
	public ScreenDragBehaviourGeneral screenDragController;
	
	//CONTAINERS
	public GameObject mainContainer; // This was made to group characters on maincircle
	public GameObject villainContainer; // This was made to group characters on maincircle
	public GameObject gfContainer; // This was made to group characters on maincircle
	public GameObject TreeContainer;
	
	// SOUND EFFECTS
	public AudioClip click;
	public AudioClip clickReset;
	public AudioClip clickSelect;
	public AudioClip clickHit;
	
	//MAIN OBJECTS
	public TextMesh mainText;
	public TextMesh villainText;
	public TextMesh gfText;
	public TextMesh muteText; // to show mute and unmute
	public Material centerButtonMat;
	public Material nextButtonMat;
	public Material previousButtonMat;
	public Texture CenterOriginal;
	public Texture SwitchOriginal;
	public Texture CenterHighlight;
	public Texture SwitchHighlight;
	
	//SECONDARYS
	public Material TreeButtonMat;
	public Texture TreeHidden;
	public Texture TreeUnhidden;
	/// <summary>
	/// Tells whether the tree is shown; each Tree press flips it.
	/// </summary>
	public bool treeButtonPressed = false;
	/// <summary>
	/// Matches AudioListener.pause: true while audio is paused.
	/// </summary>
	public bool muteState = false;
				
	//PRIVATE OBJECTS
	private int currentIndex;
	/// <summary>
	/// Highest valid main index and the wrap point; with four characters it is 3.
	/// </summary>
	private int arrayBound;
	
	/// <summary>
	/// Villain and GF indexes wrap against their own bounds, so arrays of different lengths drift
	/// out of step with the main index.
	/// </summary>
	private int currentIndexVillain;
	private int arrayBoundVillain;
	
	private int currentIndexGF;
	private int arrayBoundGF;
	
	
	//INIT
	void Start () {
		
		//retrieve variables
		currentIndex = initiatorScriptCTRL.getCharIndex ();
		// Taken once here, so a later change to an array's length is not picked up.
		arrayBound = characterSwitcherCTRL.mainCharacterArray.Length - 1;
		
		currentIndexVillain = initiatorScriptCTRL.getVillainIndex ();
		arrayBoundVillain = villainSwitcherCTRL.villainCharacterArray.Length - 1;
		
		currentIndexGF = initiatorScriptCTRL.getGFIndex();
		arrayBoundGF = gfSwitcherCTRL.GFCharacterArray.Length - 1;
		
		// GetComponentsInChildren skips inactive objects by default, so only buttons active at
		// Start get this handler.
		VirtualButtonBehaviour[] vbs = GetComponentsInChildren<VirtualButtonBehaviour>();
		for (int i = 0; i < vbs.Length; ++i)
		{
			vbs[i].RegisterEventHandler(this);	
		}
		
		//turn off tree on start.
		TreeContainer.SetActive (false);
		// The tree starts hidden, matching the false default of treeButtonPressed.
		TreeButtonMat.mainTexture = TreeHidden;
		
	}
	
			
	//BUTTON TRIGGERED
	// EVENTS WHEN THE BUTTONS ARE PRESSED
    	public void OnButtonPressed(VirtualButtonAbstractBehaviour vb)
        {
		// Dispatches on the button's name; an unmatched name does nothing.
		switch (vb.VirtualButtonName) {
		case "VirtualButtonCenter":
			audio.PlayOneShot (clickReset, 0.3f);
			// The highlight lasts until OnButtonReleased puts the original texture back.
			centerButtonMat.mainTexture = CenterHighlight;
			
			// Each switcher gets its own current index; a reset leaves all three indexes
			// unchanged.
			characterSwitcherCTRL.getInitialTransforms(currentIndex);
			villainSwitcherCTRL.getInitialTransforms(currentIndexVillain);
			gfSwitcherCTRL.getInitialTransforms(currentIndexGF);
			
			
			break;
			
		case "VirtualButtonNext":
			audio.PlayOneShot (click, 0.3f);
			nextButtonMat.mainTexture = SwitchHighlight;
			
			// Wraps forward: with arrayBound 3, index 3 becomes 0 and 1 becomes 2; the prefix ++
			// writes the same value the assignment then stores.
			currentIndex = (currentIndex == arrayBound) ? 0 : ++currentIndex;
			characterSwitcherCTRL.getNextCharacter(currentIndex);
			
			currentIndexVillain = (currentIndexVillain == arrayBoundVillain) ? 0 : ++currentIndexVillain;
			villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
			
			currentIndexGF = (currentIndexGF == arrayBoundGF) ? 0 : ++currentIndexGF;
			gfSwitcherCTRL.getNextCharacter(currentIndexGF);
			
			//reset iformation tab
			screenDragController.setInfoTabBool(false); 
			//reset audio
			distanceController.audioStop();
			// Passes the already moved indexes; the final false argument is the same in every call
			// from this class.
			distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			
			break;
		case "VirtualButtonPrevious":
			audio.PlayOneShot (click, 0.3f);
			previousButtonMat.mainTexture = SwitchHighlight;
			
			// Wraps backward: index 0 becomes arrayBound, for example 3 when there are four
			// characters.
			currentIndex = (currentIndex == 0) ? arrayBound : --currentIndex;
			// getNextCharacter is also called going backward; it only receives the new index.
			characterSwitcherCTRL.getNextCharacter(currentIndex);
			
			currentIndexVillain = (currentIndexVillain == 0) ? arrayBoundVillain : --currentIndexVillain;
			villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
			
			currentIndexGF = (currentIndexGF == 0) ? arrayBoundGF : --currentIndexGF;
			gfSwitcherCTRL.getNextCharacter(currentIndexGF);
			
			//reset iformation tab
			screenDragController.setInfoTabBool(false); 
			//reset audio
			distanceController.audioStop();
			distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			
			
			break;
			
		case "VirtualButtonMain":
			// Volume 0.5 here, while the Villain, GF and Tree selects use 0.3.
			audio.PlayOneShot (clickSelect, 0.5f);
			mainText.color = Color.green;
			// Hiding the other two before showing this one leaves exactly one of the three
			// containers active.
			villainContainer.SetActive(false); 
			gfContainer.SetActive(false);
			mainContainer.SetActive(true);
			
			//reset iformation tab
			screenDragController.setInfoTabBool(false); 
			//reset audio
			distanceController.audioStop();
			distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			
			Debug.Log("VirtualButtonMain Pressed");
			break;
			
		case "VirtualButtonVillain":
			audio.PlayOneShot (clickSelect, 0.3f);
			villainText.color = Color.green;
			mainContainer.SetActive(false);
			gfContainer.SetActive(false);
			villainContainer.SetActive(true);
			
			//reset iformation tab
			screenDragController.setInfoTabBool(false); 
			//reset audio
			distanceController.audioStop();
			distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			
			Debug.Log("VirtualButtonVillain Pressed");
			break;
			
		case "VirtualButtonGF":
			audio.PlayOneShot (clickSelect, 0.3f);
			gfText.color = Color.green;
			mainContainer.SetActive(false); 
			villainContainer.SetActive(false);
			gfContainer.SetActive(true);
			
			//reset iformation tab
			screenDragController.setInfoTabBool(false); 
			//reset audio
			distanceController.audioStop();
			distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
			
			Debug.Log("VirtualButtonGF Pressed");
			break;
			
		case "VirtualButtonMute":
			//set mute button to on or off
			muteState = !muteState;
			
			// Pausing the listener stops audio playback globally while muteState is true; Mute
			// plays no click of its own.
			AudioListener.pause = muteState;
			
			if(muteState){
				muteText.text = "UNMUTE";
				muteText.color = Color.red;
			}
			else{
				muteText.text = "MUTE";
				muteText.color = Color.white;
			}
			
			Debug.Log("VirtualButtonMute Pressed");
			break;
		
		case "VirtualButtonTree":
			audio.PlayOneShot (clickSelect, 0.3f);
			// The else-if tests the opposite value, so each press flips between shown and hidden.
			if(treeButtonPressed==false){
				TreeContainer.SetActive(true);
				TreeButtonMat.mainTexture = TreeUnhidden;
				treeButtonPressed = true;
			}
			else if(treeButtonPressed==true){
				TreeContainer.SetActive(false);
				TreeButtonMat.mainTexture = TreeHidden;
				treeButtonPressed = false;
			}
			break;
		}
						 
	  }	
	
	//BUTTON RELEASED
    	public void OnButtonReleased(VirtualButtonAbstractBehaviour vb)
        {
			//revert back text to original (will not be red or green even afeter being pressed or selected)
			mainText.color = Color.white;
			villainText.color = Color.white;
			gfText.color = Color.white;
			
			//revert back button textures
			centerButtonMat.mainTexture = CenterOriginal; 
			// Every release resets all three texts and all three button materials, whichever
			// button was released; the mute text and tree texture keep their state.
			nextButtonMat.mainTexture = SwitchOriginal;
			previousButtonMat.mainTexture = SwitchOriginal;
			
		}
	
	//Getters and setters
	
	//get and set indexes
	public int getCurrentIndex()
	{return currentIndex;}
	public int getCurrentIndexVillain()
	{return currentIndexVillain;}
	public int getCurrentIndexGF()
	{return currentIndexGF;}
	/// <summary>
	/// Setting an index calls no switcher; the new value is only used by later presses and getters.
	/// </summary>
	public void setCurrentIndex(int index)
	{currentIndex = index;}
	public void setCurrentIndexVillain(int index)
	{currentIndexVillain = index;}
	public void setCurrentIndexGF(int index)
	{currentIndexGF = index;}
	
	//get current characters/* GameObject */
	public GameObject getCurrentMain()
	{return characterSwitcherCTRL.getCurrentCharacter(currentIndex);}
	public GameObject getCurrentVillain()
	{return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain);}
	public GameObject getCurrentGF()
	{return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF);}
	
	//get next characters/* GameObject */
	public GameObject getNextVillain()
	{return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain + 1);}
	
	/// <summary>
	/// These neighbour getters do not wrap: at arrayBoundGF they pass arrayBoundGF + 1, and at
	/// index 0 the previous getters pass -1.
	/// </summary>
	public GameObject getNextGF()
	{return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF + 1);}
	
	//get previous characters/* GameObject */
	public GameObject getPreviousVillain()
	{return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain - 1);}
	public GameObject getPreviousGF()
	{return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF - 1);}
	
	////get container states
	public bool getMainContainerState()
	{return mainContainer.activeInHierarchy;}
	/// <summary>
	/// Uses activeInHierarchy, so a container also reads false while any parent is inactive.
	/// </summary>
	public bool getVillainContainerState()
	{return villainContainer.activeInHierarchy;}
	public bool getGFContainerState()
	{return gfContainer.activeInHierarchy;}
	
	/// <summary>
	/// Lets other scripts play the same clips at the 0.3 volume the buttons use.
	/// </summary>
	public void playClickSelect(){
		
		audio.PlayOneShot (clickSelect, 0.3f);
		
	}
	
	public void playClick(){
		
		audio.PlayOneShot (click, 0.3f);
		
	}
	
}
