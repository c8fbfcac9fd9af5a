/*
 * Sets up the starting scene state and handles the back key. Start hides the villain and gf
 * containers so the main set shows first. It then picks a random character from each switcher and
 * stores each index both in vbe and in fields exposed by the getters.
 */
using UnityEngine;

public class InitiatorScript : MonoBehaviour {
	
	public VirtualButtonEventHandler vbe;
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	
	public GFSwitcher gfSwitcherCTRL;
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	
	private int charIndex;
	private int villainIndex;
	private int gfIndex;
	
	public string SceneToLoadOnBack;
	
	
	
	// Use this for initialization
	void Start () {
		villainContainer.SetActive(false);
		gfContainer.SetActive(false);
		vbe.setCurrentIndex(charIndex = characterSwitcherCTRL.getRandomMainCharacter(0));
		vbe.setCurrentIndexVillain(villainIndex = villainSwitcherCTRL.getRandomVillainCharacter(0));
		vbe.setCurrentIndexGF(gfIndex = gfSwitcherCTRL.getRandomGFCharacter(0));
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, which is also the Android back button, loads the scene named in
		// SceneToLoadOnBack.
		if (Input.GetKeyDown(KeyCode.Escape)){
				Application.LoadLevel(SceneToLoadOnBack);
		}
	}
	
	public int getCharIndex(){
		return charIndex;
	}
	public int getVillainIndex(){
		return villainIndex;
	}
	public int getGFIndex(){
		return gfIndex;
	}
}
