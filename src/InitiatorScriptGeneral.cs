/*
 * At startup hides the villain and gf containers, picks a random character in each of the three
 * switchers, and hands the chosen indices to vbe while keeping copies for the getters.
 */
using UnityEngine;

public class InitiatorScriptGeneral : MonoBehaviour {
	
	#region Variables Declearing
	
	public VirtualButtonEventHandlerGeneral vbe;
	public CharacterSwitcherGeneral characterSwitcherCTRL;
	public VillainSwitcherGeneral villainSwitcherCTRL;
	public GFSwitcherGeneral gfSwitcherCTRL;
	
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	
	
	private int charIndex;
	private int villainIndex;
	private int gfIndex;
	#endregion
	
	
	#region Builtin functions
	void Start () {
		villainContainer.SetActive(false);
		gfContainer.SetActive(false);		
		// The assignment inside the argument stores the index locally and passes the same value to
		// vbe.
		vbe.setCurrentIndex(charIndex = characterSwitcherCTRL.getRandomMainCharacter(0));		
		vbe.setCurrentIndexVillain(villainIndex = villainSwitcherCTRL.getRandomVillainCharacter(0));
		vbe.setCurrentIndexGF(gfIndex = gfSwitcherCTRL.getRandomGFCharacter(0));
	}
	
	void Update () {	
		// Quits on the Escape key; Application.Quit has no effect when running inside the editor.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	#endregion
	
	/// <summary>
	/// Returns the index chosen in Start. Later switches made through vbe are not reflected here.
	/// </summary>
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
