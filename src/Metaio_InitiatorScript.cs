/*
 * Sets up the character scene: it hides the villain and GF containers, picks a random index for
 * each of the three casts from its switcher, and hands that index to the GUI buttons. The class
 * keeps its own copy of each index, and the getters return those copies. Pressing Escape loads the
 * scene named in SceneToLoadOnBack.
 */
using UnityEngine;

public class Metaio_InitiatorScript : MonoBehaviour {

	public MetaioGUIButtons mgb;
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcher villainSwitcherCTRL;
	public GFSwitcher gfSwitcherCTRL;
	public GameObject mainContainer, villainContainer, gfContainer;
	public string SceneToLoadOnBack;

	private int charIndex;
	private int villainIndex;
	private int gfIndex;
	
	// Use this for initialization
	void Start () {
		villainContainer.SetActive(false);
		gfContainer.SetActive(false);
		// Each assignment stores the random pick locally and passes it to mgb in one step. Later
		// changes made through mgb do not reach these fields, because only Start assigns them.
		mgb.setCurrentIndex(charIndex = characterSwitcherCTRL.getRandomMainCharacter(0));
		mgb.setCurrentIndexVillain(villainIndex = villainSwitcherCTRL.getRandomVillainCharacter(0));
		mgb.setCurrentIndexGF(gfIndex = gfSwitcherCTRL.getRandomGFCharacter(0));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) == true){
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
