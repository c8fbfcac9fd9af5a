using UnityEngine;

public class MetaioGUIButtons : MonoBehaviour {

	//CharacterSwitcher script attached to this GameObject
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	public GFSwitcher gfSwitcherCTRL;
	public Metaio_InitiatorScript initiatorScriptCTRL;

	public AnimationSpeedController animationController;

	public Metaio_DistanceControllerScript distanceController;
	public Metaio_ScreenDragBehaviour screenDragController;

	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;

	public GameObject TreeContainer;

	//back fx reference
	public AudioClip click;
	public AudioClip clickReset;
	public AudioClip clickSelect;
	public AudioClip clickHit;

	//mute button stuff
	public GUITexture muteIconTexture;
	public Texture muteDisabled;
	public Texture muteEnabled;

	//animatation button stuff
	public GUITexture AnimationButtonMat;
	public Texture AnimationChecked;
	public Texture AnimationUnchecked;
	private bool animationButtonPressed;

	//tree hide & unhide button stuff
	public GUITexture TreeButtonMat;
	public Texture TreeHidden;
	public Texture TreeUnhidden;
	private bool treeButtonPressed;

	private bool muteState;
	private int currentIndex;
	private int arrayBound;
	private int currentIndexVillain;
	private int arrayBoundVillain;
	private int currentIndexGF;
	private int arrayBoundGF;

	/// <summary>
	/// The index comes from the initiator and the bound from the switcher, so both must be ready
	/// before this Start runs. An empty array gives a bound of -1, which the wrap logic does not
	/// handle.
	/// </summary>
	void Start()
	{
		//find the index in the array of current character that is initialized
		currentIndex = initiatorScriptCTRL.getCharIndex();
		//find array max length
		arrayBound = characterSwitcherCTRL.mainCharacterArray.Length - 1;

		//find the index in the array of current character that is initialized
		currentIndexVillain = initiatorScriptCTRL.getVillainIndex();
		//find array max length
		arrayBoundVillain = villainSwitcherCTRL.villainCharacterArray.Length - 1;

		currentIndexGF = initiatorScriptCTRL.getGFIndex();
		arrayBoundGF = gfSwitcherCTRL.GFCharacterArray.Length - 1;

		// Fixes the starting state the toggle flags assume: scenery hidden and animation on.
		// treeButtonPressed and animationButtonPressed both start false to match.
		TreeContainer.SetActive(false);
		AnimationButtonMat.texture = AnimationChecked;
		TreeButtonMat.texture = TreeHidden;
	}//end of Start

	//func for center button
	public void SimulatedCenterButton()
	{
		//play sound effect
		this.audio.PlayOneShot(clickReset, .3f);
		//assign position of character in certain index
		characterSwitcherCTRL.getInitialTransforms(currentIndex);
		//play animation
		animationController.playAnimation(characterSwitcherCTRL.getCurrentCharacter(currentIndex), "onCloseUp");

		//assign position of character in certain index
		villainSwitcherCTRL.getInitialTransforms(currentIndexVillain);
		//play animation
		animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain), "onCloseUp");
		//since carlos is a double attached to wheel, needs additional trigger
		if(currentIndexVillain == 1 || currentIndexVillain == 3)
		{
			// Villain slots 1-2 and 3-4 are each one model split across two array entries, so the
			// close-up must play on both halves; an odd slot plays its partner at index+1.
			animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain+1), "onCloseUp");
		}
		if(currentIndexVillain == 2 || currentIndexVillain == 4)
		{
			// An even slot of a pair plays its partner at index-1, so whichever half is current,
			// both halves animate together.
			animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain-1), "onCloseUp");
		}

		//assign position of character in certain index
		gfSwitcherCTRL.getInitialTransforms(currentIndexGF);
		//play animation
		animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF), "onCloseUp");
		//since amber000 is two character attached togther
		if(currentIndexGF == 1)
		{
			// GF slots 1 and 2 form one paired model; slot 1 also animates slot 2.
			animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF+1), "onCloseUp");
		}
		if(currentIndexGF == 2)
		{
			animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF-1), "onCloseUp");
		}


		
	}//end of centerButton

	//func for next character
	public void SimulatedNextButton()
	{
		this.audio.PlayOneShot(click, .3f);
		// The compound += inside the ternary also writes currentIndex, but the outer assignment
		// stores the same value. Example with 4 characters, arrayBound 3: 3 wraps to 0, 1 becomes
		// 2.
		currentIndex = currentIndex==arrayBound?0:currentIndex+=1; //increase by 1 or loop back to 0
		characterSwitcherCTRL.getNextCharacter(currentIndex);

		//increase by 1 when the model is double attached to every model
		//this is the growAndFade octopus sipweed and carlos wheel
		//carlos feet and body triggers differently, but need both for information
		if(currentIndexVillain == 1||currentIndexVillain == 3)
		{
			// Only the first half of a pair (1 or 3) moves onto its second half, so the wrap below
			// then lands past the pair.
			currentIndexVillain+=1;
		}
		// The pair step above runs first so a paired model counts as one stop: from slot 1 the
		// index goes to 2, then to 3, skipping the second half. If a pair sits at the end of the
		// array, the step can reach arrayBoundVillain before this check and then wrap to 0.
		currentIndexVillain = currentIndexVillain==arrayBoundVillain?0:currentIndexVillain+=1; //increase by 1 or loop back to 0
		villainSwitcherCTRL.getNextCharacter(currentIndexVillain);


		if(currentIndexGF == 1)
		{
			// Moves from slot 1 to 2 so the next step skips past the GF pair.
			currentIndexGF+=1;
		}
		currentIndexGF = currentIndexGF==arrayBoundGF?0:currentIndexGF+=1; //increase by 1 or loop back to 0
		gfSwitcherCTRL.getNextCharacter(currentIndexGF);

		// Every navigation and group button clears the info tab, stops bio audio, then refreshes
		// info and bios with the new indices. The three indices always move together, whichever
		// container is visible.
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		//reset everything
		distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
		distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
	}//end of simulatedNextButton

	//func for previoud character
	public void SimulatedPreviousButton()
	{
		this.audio.PlayOneShot(click, .3f);
		currentIndex = currentIndex==0?arrayBound:currentIndex-=1; //decrease by 1 or back to arrayBound

		characterSwitcherCTRL.getNextCharacter(currentIndex);

		//decrease by 1 when the model is double attached to every model
		//hence, the spread functionality take into that into account
		if(currentIndexVillain == 2||currentIndexVillain == 4)
		{
			// Going backwards, the second half of a pair (2 or 4) first drops to its first half,
			// so the decrement below skips the whole pair: 4 becomes 3, then 2.
			currentIndexVillain-=1;
		}
		// 0 wraps to arrayBoundVillain. If the last slot were the second half of a pair, going
		// back from 0 would land on that half without the pair step.
		currentIndexVillain = currentIndexVillain==0?arrayBoundVillain:currentIndexVillain-=1; //decrease by 1 or back to arrayBoundVillain
		villainSwitcherCTRL.getNextCharacter(currentIndexVillain);

		if(currentIndexGF == 2)
		{
			// Mirrors the forward step: slot 2 drops to 1 before the decrement, so the pair is
			// skipped as one.
			currentIndexGF-=1;
		}
		currentIndexGF = currentIndexGF==0?arrayBoundGF:currentIndexGF-=1; //decrease by 1 or back to arrayBoundGF
		gfSwitcherCTRL.getNextCharacter(currentIndexGF);

		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		//reset everything
		distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
		distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
	}//end of simulatePreviousButton

	/// <summary>
	/// Only one character container is active at a time; the getContainerState methods read
	/// activeInHierarchy to find which one.
	/// </summary>
	public void SimulatedMainButton()
	{
		//play sound fx
		this.audio.PlayOneShot(clickSelect, .5f);
		//render certain character container
		villainContainer.SetActive(false);
		gfContainer.SetActive(false);
		mainContainer.SetActive(true);
		//hide the bios information
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		//reset everything
		distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
		distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
	}//end of simulatedMainButton

	//func for villain
	public void SimulatedVillainButton()
	{
		//play sound fx
		this.audio.PlayOneShot(clickSelect, .3f);
		//render certain character container
		mainContainer.SetActive(false);
		gfContainer.SetActive(false);
		villainContainer.SetActive(true);
		//hide the bios information
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		//reset everything
		distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
		distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
	}//end of SimulatedVillainButton

	//func for GF
	public void SimulatedGFButton()
	{
		//play sound fx
		this.audio.PlayOneShot(clickSelect, .3f);
		//render certain character container
		mainContainer.SetActive(false);
		villainContainer.SetActive(false);
		gfContainer.SetActive(true);
		//hide the bios information
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		//reset everything
		distanceController.ShowInformation(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
		distanceController.playBios(currentIndex,currentIndexVillain,currentIndexGF,distanceController.getDistanceInt(),false);
	}//end of SimulatedGFButton

	//func for mute sound
	public void SimulatedMuteButton()
	{
		//invert the state (either true or false)
		muteState = !muteState;
		//pause or resume all audio
		AudioListener.pause = muteState;

		//if muteState true, switch the button to disable mute display
		//else switch the button to enable
		if(muteState)
		{
			muteIconTexture.texture = muteDisabled;
		}else{
			muteIconTexture.texture = muteEnabled;
		}
	}//end of simulatedMuteButton

	public void SimulatedAnimationButton()
	{
		this.audio.PlayOneShot(clickSelect, .3f);
		//invert the bool
		if(!animationButtonPressed)
		{
			// Speed 0 freezes the characters. Switching back sets 0.5, not the speed they had
			// before.
			animationController.setAnimationSpeed(0);
			AnimationButtonMat.texture = AnimationUnchecked;
			animationButtonPressed = true;
		}else{
			animationController.setAnimationSpeed(.5f);
			AnimationButtonMat.texture = AnimationChecked;
			animationButtonPressed = false;
		}
	}//end of animationButton

	public void SimulatedTreeButton()
	{
		this.audio.PlayOneShot(clickSelect, .3f);
		//invert the bool
		if(!treeButtonPressed)
		{
			TreeContainer.SetActive(true);
			TreeButtonMat.texture = TreeUnhidden;
			treeButtonPressed = true;							
		}else{
			TreeContainer.SetActive(false);
			TreeButtonMat.texture = TreeHidden;
			treeButtonPressed = false;
		}//end of inner-else														
	}//end of treeButton
	
	//simple get and set
	public int getCurrentIndex(){return currentIndex;}
	public int getCurrentIndexVillain(){return currentIndexVillain;}
	public int getCurrentIndexGF(){return currentIndexGF;}
	
	
	/// <summary>
	/// The setters skip the pair and bound rules used by the buttons, so callers must pass a valid
	/// slot, normally the first half of a pair.
	/// </summary>
	public void setCurrentIndex(int index){currentIndex = index;}
	public void setCurrentIndexVillain(int index){currentIndexVillain = index;}
	public void setCurrentIndexGF(int index){currentIndexGF = index;}
	//get current main character
	public GameObject getCurrentMain()
	{
		return characterSwitcherCTRL.getCurrentCharacter(currentIndex);
	}//end of getCurrentMain
	
	//get current villain character depending if currentIndexVillain had been loopbacked
	public GameObject getCurrentVillain()
	{
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain);
	}//end of getCurrentVillain

	//get current GF character depending if currentIndexGF had been loopbacked
	public GameObject getCurrentGF()
	{
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF);
	}//end of getCurrentGF

	//get the current villain partner
	//this is for carlos, and growAndFade character
	public GameObject getNextVillain()
	{
		// Has no bound check. It is meant only for the first half of a pair; on the last slot it
		// passes an index past the array to the switcher.
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain+1);

	}//end of getNextVillain

	//get the current GF partner
	//this is for amber character
	public GameObject getNextGF()
	{
		// Only valid when currentIndexGF is 1, the first half of the pair.
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF+1);

	}//end of getNextGF

	//get the previous villain partner
	//this is for carlos, and growAndFade character
	public GameObject getPreviousVillain()
	{
		// Meant for the second half of a pair; at slot 0 it passes -1 to the switcher.
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain-1);

	}//end of getPreviousVillain

	//get the previous GF partner
	//this is for amber character
	public GameObject getPreviousGF()
	{
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF-1);

	}//end of getPreviousGF

	//get current main container state
	public bool getMainContainerState()
	{
		return mainContainer.activeInHierarchy;
	}//end of getMainContainerState

	//get current villain container state
	public bool getVillainContainerState()
	{
		return villainContainer.activeInHierarchy;
	}//end of getVillainContainerState

	//get current gf container state
	public bool getGFContainerState()
	{
		return gfContainer.activeInHierarchy;
	}//end of getaGFContainerState
	
	//sound helpers and simple get
	public void playClickSelect(){this.audio.PlayOneShot(clickSelect, .3f);}
	public void playClick(){this.audio.PlayOneShot(click, .3f);}
	public bool getAnimationButtonState(){return animationButtonPressed;}
	public bool getMuteState(){return muteState;}

}//end of MetaioGUIButtons class
