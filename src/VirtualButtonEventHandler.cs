/*
 * Turns virtual-button presses on the tracked target into changes to three character selections
 * (main, villain, GF), to which container is shown, and to sound, animation speed and tree
 * visibility. Start copies the starting indices from the initiator, works out each array's last
 * index and registers this object with every virtual button beneath it. OnButtonPressed then
 * dispatches on the button's name, and OnButtonReleased restores the highlight materials. The
 * three indices live here and are pushed to the switchers and the distance controller after each
 * change; other scripts read or overwrite them through the getters and setters. The simulate
 * methods replay the Next and Previous presses, each followed by the release reset, for callers
 * without a physical button.
 */
using UnityEngine;

/// <summary>
/// Example script to handle virtual button input events during Vuforia tracking
/// </summary>
public class VirtualButtonEventHandler : MonoBehaviour, IVirtualButtonEventHandler
{
	
	
	#region PUBLIC_MEMBERS
	/// <summary>
	/// The switchers own the character arrays; this class holds only the indices into them and
	/// passes those indices to getNextCharacter, getCurrentCharacter and getInitialTransforms.
	/// </summary>
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	public GFSwitcher gfSwitcherCTRL;
	public InitiatorScript initiatorScriptCTRL;
	public AnimationSpeedController animationController;
	public DistanceControllerScript distanceController;
	public ScreenDragBehaviour screenDragController;
	
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	public GameObject TreeContainer;
	
	public AudioClip click;
	public AudioClip clickReset;
	public AudioClip clickSelect;
	public AudioClip clickHit;
	
	public Material mainTextMat;
	public Material villainTextMat;
	public Material gfTextMat;
	public Material muteTextMat;
	
	public TextMesh muteText;
	
	/// <summary>
	/// Materials are shared assets, so swapping a mainTexture here changes every renderer that uses
	/// it; OnButtonReleased puts the Original textures back.
	/// </summary>
	public Material centerButtonMat;
	public Material nextButtonMat;
	public Material previousButtonMat;
	public Texture CenterOriginal;
	public Texture SwitchOriginal;
	public Texture CenterHighlight;
	public Texture SwitchHighlight;
	
	public Material AnimationButtonMat;
	public Texture AnimationChecked;
	public Texture AnimationUnchecked;
	
	/// <summary>
	/// True while the Animation button has set the speed to 0 and shows the Unchecked texture.
	/// </summary>
	private bool animationButtonPressed = false;

	public Material TreeButtonMat;
	public Texture TreeHidden;
	public Texture TreeUnhidden;
	
	/// <summary>
	/// Tracks TreeContainer's active state; Start hides the tree, which matches the initial false.
	/// </summary>
	private bool treeButtonPressed = false;
	
	/// <summary>
	/// Tracks AudioListener.pause, which the Mute button flips.
	/// </summary>
	private bool muteState = false;
	
	#endregion //PUBLIC_MEMBERS
	
	#region PRIVATE_MEMBERS
	private int currentIndex;
	/// <summary>
	/// Last valid index of the main array, taken once in Start, so a later resize of the array is
	/// not picked up. Example: five characters give 4.
	/// </summary>
	private int arrayBound;
	
	private int currentIndexVillain;
	private int arrayBoundVillain;
	
	private int currentIndexGF;
	private int arrayBoundGF;
	#endregion // PRIVATE_MEMBERS
	
	#region MONOBEHAVIOUR_METHODS

	// Use this for initialization
	void Start()
	{	
		// Set initial indices from the initiator when starting game
		currentIndex = initiatorScriptCTRL.getCharIndex();
		// Each bound is the length minus one, because the wrap checks in Next and Previous compare
		// against the last index, not the count.
		arrayBound = characterSwitcherCTRL.mainCharacterArray.Length - 1;
		
		currentIndexVillain = initiatorScriptCTRL.getVillainIndex();
		arrayBoundVillain = villainSwitcherCTRL.villainCharacterArray.Length - 1;
		
		currentIndexGF = initiatorScriptCTRL.getGFIndex();
		arrayBoundGF = gfSwitcherCTRL.GFCharacterArray.Length - 1;
		
		// Register the event handlers for any Virtual Buttons on this game object
		VirtualButtonBehaviour[] vbs = GetComponentsInChildren<VirtualButtonBehaviour>();
		// Presses reach OnButtonPressed only from buttons given this handler; buttons outside this
		// object's children are not registered.
		for (int i = 0; i < vbs.Length; ++i)
		{
			vbs[i].RegisterEventHandler(this);
		}
		
		// Disable Tree at start
		TreeContainer.SetActive(false);
		
		// These starting textures agree with animationButtonPressed and treeButtonPressed, which
		// both start false.
		AnimationButtonMat.mainTexture = AnimationChecked;
		TreeButtonMat.mainTexture = TreeHidden;
	}
	#endregion // MONOBEHAVIOUR_METHODS

		
	#region IVirtualButtonEventHandler Implementation
	
	/// <summary>
	/// Called when the virtual button has just been pressed:
	/// </summary>
	public void OnButtonPressed(VirtualButtonAbstractBehaviour vb)
	{
		// Cases match the button's configured name, so renaming a button in the scene needs its
		// case label changed too; unknown names fall to default and do nothing.
		switch (vb.VirtualButtonName)
		{
			case "VirtualButtonCenter":
					audio.PlayOneShot(clickReset, 0.3f);
					centerButtonMat.mainTexture = CenterHighlight;
					// The index is passed, but the main switcher's getInitialTransforms ignores it
					// and restores the handler, arrow and info panel to the transforms saved at
					// its Start.
					characterSwitcherCTRL.getInitialTransforms(currentIndex);
					
					animationController.playAnimation(characterSwitcherCTRL.getCurrentCharacter(currentIndex), "onCloseUp");
					
					villainSwitcherCTRL.getInitialTransforms(currentIndexVillain);
					animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain), "onCloseUp");
					// Villain indices 1 and 2, and 3 and 4, are handled as pairs. When the current
					// index is the first of a pair, its partner at +1 also plays onCloseUp; when
					// it is the second, the partner at -1 does.
					if (currentIndexVillain == 1 || currentIndexVillain == 3)
					{
						animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain+1), "onCloseUp");
					}
					if (currentIndexVillain == 2 || currentIndexVillain == 4)
					{
						animationController.playAnimation(villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain-1), "onCloseUp");
					}
					
					gfSwitcherCTRL.getInitialTransforms(currentIndexGF);
					animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF), "onCloseUp");
					// GF indices 1 and 2 form one pair and are animated together in the same way.
					if (currentIndexGF == 1)
					{
						animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF+1), "onCloseUp");
					}
					if (currentIndexGF == 2)
					{
						animationController.playAnimation(gfSwitcherCTRL.getCurrentCharacter(currentIndexGF-1), "onCloseUp");
					}
					break;
					
			case "VirtualButtonNext":
					audio.PlayOneShot(click, 0.3f);
					nextButtonMat.mainTexture = SwitchHighlight;
					// Wraps from the last index to 0. The += inside the ternary also writes
					// currentIndex, and the outer assignment then sets the same value. Example:
					// with bound 4, index 4 gives 0 and index 2 gives 3.
					currentIndex = (currentIndex == arrayBound ? 0 : currentIndex += 1);
					characterSwitcherCTRL.getNextCharacter(currentIndex);
					
					// From the first member of a pair the index first moves onto the second
					// member, so the following step leaves the pair as a whole. Example: with
					// bound 4, index 1 goes to 2 and then 3; index 3 goes to 4, which equals the
					// bound, and then 0.
					if (currentIndexVillain == 1 || currentIndexVillain == 3)
					{
						currentIndexVillain += 1;
					}
					currentIndexVillain = (currentIndexVillain == arrayBoundVillain ? 0 : currentIndexVillain += 1);
					villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
					
					// Same pair skip for GF: with bound 3, index 1 becomes 2 and then 3.
					if (currentIndexGF == 1)
					{
						currentIndexGF += 1;
					}
					currentIndexGF = (currentIndexGF == arrayBoundGF ? 0 : currentIndexGF += 1);
					gfSwitcherCTRL.getNextCharacter(currentIndexGF);
					
					// Starting
					screenDragController.setInfoTabBool(false);
					// After the info tab flag is cleared, any playing bio audio is stopped before
					// the info panel and bios are refreshed for the new three indices at the
					// current distance.
					distanceController.audioStop();
					distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					break;
					
			case "VirtualButtonPrevious":
					audio.PlayOneShot(click, 0.3f);
					previousButtonMat.mainTexture = SwitchHighlight;
					// Wraps from 0 to the last index. Example: with bound 4, index 0 gives 4 and
					// index 3 gives 2.
					currentIndex = (currentIndex == 0 ? arrayBound : currentIndex -= 1);
					characterSwitcherCTRL.getNextCharacter(currentIndex);
					
					// Mirrors the Next skip: from the second member of a pair the index first
					// drops to the first member, then decrements once more. Example: index 4
					// becomes 3 and then 2; index 2 becomes 1 and then 0.
					if (currentIndexVillain == 2 || currentIndexVillain == 4)
					{
						currentIndexVillain -= 1;
					}
					currentIndexVillain = (currentIndexVillain == 0 ? arrayBoundVillain : currentIndexVillain -= 1);
					villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
					
					// GF index 2 drops to 1 and then to 0, leaving the pair.
					if (currentIndexGF == 2)
					{
						currentIndexGF -= 1;
					}
					currentIndexGF = (currentIndexGF == 0 ? arrayBoundGF : currentIndexGF -= 1);
					gfSwitcherCTRL.getNextCharacter(currentIndexGF);
					
					// Starting
					screenDragController.setInfoTabBool(false);
					distanceController.audioStop();
					distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					break;
					
			// Selecting a group plays clickSelect, lights its label green until release, and makes
			// its container the only active one of the three before refreshing the info panel.
			case "VirtualButtonMain":
					audio.PlayOneShot(clickSelect, 0.5f);
					mainTextMat.color = Color.green;
					villainContainer.SetActive(false);
					gfContainer.SetActive(false);
					mainContainer.SetActive(true);
					
					// Starting
					screenDragController.setInfoTabBool(false);
					distanceController.audioStop();
					distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					break;
					
			case "VirtualButtonVillain":
					audio.PlayOneShot(clickSelect, 0.3f);
					villainTextMat.color = Color.green;
					mainContainer.SetActive(false);
					gfContainer.SetActive(false);
					villainContainer.SetActive(true);
					
					// Starting
					screenDragController.setInfoTabBool(false);
					distanceController.audioStop();
					distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					break;
					
			case "VirtualButtonGF":
					audio.PlayOneShot(clickSelect, 0.3f);
					gfTextMat.color = Color.green;
					mainContainer.SetActive(false);
					villainContainer.SetActive(false);
					gfContainer.SetActive(true);
					
					// Starting
					screenDragController.setInfoTabBool(false);
					distanceController.audioStop();
					distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
					break;
					
			// Mute plays no click. It flips the global listener pause, which stops or resumes all
			// audio, and relabels the button with the action the next press will perform.
			case "VirtualButtonMute":
					muteState = !muteState;
					AudioListener.pause = muteState;
  					if(muteState)
  					{
						muteText.text = "UNMUTE";
						muteTextMat.color = Color.red;
					}
					else
					{
						muteText.text = "MUTE";
						muteTextMat.color = Color.white;
					}
					break;
					
			case "VirtualButtonAnimation":
					audio.PlayOneShot(clickSelect, 0.3f);
					// Speed 0 freezes the animations; pressing again sets a fixed 0.5 rather than
					// any earlier speed.
					if (!animationButtonPressed)
					{
						animationController.setAnimationSpeed(0.0f);
						AnimationButtonMat.mainTexture = AnimationUnchecked;
						animationButtonPressed = true;
					}
					else
					{
						animationController.setAnimationSpeed(0.5f);
						AnimationButtonMat.mainTexture = AnimationChecked;
						animationButtonPressed = false;
					}
					break;
			
			case "VirtualButtonTree":
					audio.PlayOneShot(clickSelect, 0.3f);
					// Each press flips the tree's visibility, and the flag and texture are kept in
					// step with TreeContainer.
					if (!treeButtonPressed)
					{
						TreeContainer.SetActive(true);
						TreeButtonMat.mainTexture = TreeUnhidden;
						treeButtonPressed = true;
					}
					else
					{
						TreeContainer.SetActive(false);
						TreeButtonMat.mainTexture = TreeHidden;
						treeButtonPressed = false;
					}
					break;
			default:
					break;
		}
	}
	
	/// <summary>
	/// Called when the virtual button has just been released:
	/// </summary>
	public void OnButtonReleased(VirtualButtonAbstractBehaviour vb)
	{
		// Resets every label colour and highlight texture whatever button was released, so
		// releasing one button also clears highlights left by another.
		mainTextMat.color = Color.white;
		villainTextMat.color = Color.white;
		gfTextMat.color = Color.white;
		centerButtonMat.mainTexture = CenterOriginal;
		nextButtonMat.mainTexture = SwitchOriginal;
		previousButtonMat.mainTexture = SwitchOriginal;
	}
	
	/// <summary>
	/// This function would simulate the OnButtonRelease()
	/// </summary>
	/// <returns></returns>
	public void simulateOnButtonReleased()
	{
		// Does the same resets as OnButtonReleased but needs no VirtualButtonAbstractBehaviour
		// argument.
		mainTextMat.color = Color.white;
		villainTextMat.color = Color.white;
		gfTextMat.color = Color.white;
		centerButtonMat.mainTexture = CenterOriginal;
		nextButtonMat.mainTexture = SwitchOriginal;
		previousButtonMat.mainTexture = SwitchOriginal;
	}
	
	/// <summary>
	/// Simulates the OnButtonPressed() then OnButtonReleased() event of Next Virtual Button
	/// </summary>
	/// <returns></returns>
	public void simulateNextVirtualButton()
	{
		// Repeats the VirtualButtonNext case step for step; a change to either must be copied to
		// the other to keep the two ways of navigating in agreement.
		audio.PlayOneShot(click, 0.3f);
		nextButtonMat.mainTexture = SwitchHighlight;
		currentIndex = (currentIndex == arrayBound ? 0 : currentIndex += 1);
		characterSwitcherCTRL.getNextCharacter(currentIndex);
		
		if (currentIndexVillain == 1 || currentIndexVillain == 3)
		{
			currentIndexVillain += 1;
		}
		currentIndexVillain = (currentIndexVillain == arrayBoundVillain ? 0 : currentIndexVillain += 1);
		villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
		
		if (currentIndexGF == 1)
		{
			currentIndexGF += 1;
		}
		currentIndexGF = (currentIndexGF == arrayBoundGF ? 0 : currentIndexGF += 1);
		gfSwitcherCTRL.getNextCharacter(currentIndexGF);
						
		// Starting
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
		distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
		// The highlight is set and cleared within the same call, so it never stays shown between
		// frames.
		simulateOnButtonReleased();
	}
	
	/// <summary>
	/// Simulates the OnButtonPressed() then OnButtonReleased() event of Previous Virtual Button
	/// </summary>
	/// <returns></returns>
	public void simulatePreviousVirtualButton()
	{	
		// Copy of the VirtualButtonPrevious case, including the pair skips; keep the two in step.
		audio.PlayOneShot(click, 0.3f);
		previousButtonMat.mainTexture = SwitchHighlight;
		currentIndex = (currentIndex == 0 ? arrayBound : currentIndex -= 1);
		characterSwitcherCTRL.getNextCharacter(currentIndex);
					
		if (currentIndexVillain == 2 || currentIndexVillain == 4)
		{
			currentIndexVillain -= 1;
		}
		currentIndexVillain = (currentIndexVillain == 0 ? arrayBoundVillain : currentIndexVillain -= 1);
		villainSwitcherCTRL.getNextCharacter(currentIndexVillain);
					
		if (currentIndexGF == 2)
		{
			currentIndexGF -= 1;
		}
		currentIndexGF = (currentIndexGF == 0 ? arrayBoundGF : currentIndexGF -= 1);
		gfSwitcherCTRL.getNextCharacter(currentIndexGF);
					
		// Starting
		screenDragController.setInfoTabBool(false);
		distanceController.audioStop();
		distanceController.ShowInformation(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
		distanceController.playBios(currentIndex, currentIndexVillain, currentIndexGF, distanceController.getDistanceInt(), false);
		simulateOnButtonReleased();
	}

	public int getCurrentIndex()
	{
		return currentIndex;
	}
	
	public int getCurrentIndexVillain()
	{
		return currentIndexVillain;
	}
	
	public int getCurrentIndexGF()
	{
		return currentIndexGF;
	}

	/// <summary>
	/// The setters write the index with no range check and do not call the switchers, so the
	/// characters on screen are not changed here; Next, Previous and Center use the new value.
	/// </summary>
	public void setCurrentIndex(int index)
	{
		currentIndex = index;
	}

	public void setCurrentIndexVillain(int index)
	{
		currentIndexVillain = index;
	}

	public void setCurrentIndexGF(int index)
	{
		currentIndexGF = index;
	}
	
	public GameObject getCurrentMain()
	{
		return characterSwitcherCTRL.getCurrentCharacter(currentIndex);
	}
	
	public GameObject getCurrentVillain()
	{
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain);
	}
	
	public GameObject getCurrentGF()
	{
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF);
	}
	
	/// <summary>
	/// Reads the neighbour at index +1 with no wrap against arrayBoundVillain; for villain indices
	/// 1 and 3 this is the pair partner.
	/// </summary>
	public GameObject getNextVillain()
	{
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain + 1);
	}
	
	public GameObject getNextGF()
	{
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF + 1);
	}
	
	/// <summary>
	/// Reads index -1 with no wrap; for villain indices 2 and 4 this is the pair partner.
	/// </summary>
	public GameObject getPreviousVillain()
	{
		return villainSwitcherCTRL.getCurrentCharacter(currentIndexVillain - 1);
	}
	
	public GameObject getPreviousGF()
	{
		return gfSwitcherCTRL.getCurrentCharacter(currentIndexGF - 1);
	}
	
	/// <summary>
	/// activeInHierarchy is also false when a parent is inactive, even if the container itself was
	/// set active.
	/// </summary>
	public bool getMainContainerState()
	{
		return mainContainer.activeInHierarchy;
	}
	
	public bool getVillainContainerState()
	{
		return villainContainer.activeInHierarchy;
	}
	
	public bool getGFContainerState()
	{
		return gfContainer.activeInHierarchy;
	}
	
	/// <summary>
	/// Lets other scripts play the button sounds through this object's AudioSource at the same 0.3
	/// volume as the presses.
	/// </summary>
	public void playClickSelect()
	{
		audio.PlayOneShot(clickSelect, 0.3f);
	}
	
	public void playClick()
	{
		audio.PlayOneShot(click, 0.3f);
	}
	
	public bool getAnimationButtonState()
	{
		return animationButtonPressed;
	}
    
    /// <summary>
    /// Reports the Mute toggle, which equals AudioListener.pause as long as nothing else sets that
    /// flag.
    /// </summary>
    public bool getMuteState()
    {
        return muteState;
    }

	#endregion // VIRTUAL_BUTTON_EVENT_METHODS
}
