/*
 * Each frame shows the indicator set for whichever character container is active and lights the
 * entry matching that group's current index in vbe, turning the rest of that set off. Main,
 * villain and gf are checked in that order, each on its own. If more than one container is active,
 * the last matching check decides which indicator container stays visible.
 */
using UnityEngine;

public class IndicatorScriptBehaviourGeneral : MonoBehaviour {
	
	#region Variables Declearing
	
	public VirtualButtonEventHandlerGeneral vbe;
	
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	
	public GameObject mainIndicatorContainer;
	public GameObject villainIndicatorContainer;
	public GameObject gfIndicatorContainer;
	
	public GameObject[] mainIndicator;
	public GameObject[] villainIndicator;
	public GameObject[] gfIndicator;
	
	public Material indicatorMatOff;
	public Material indicatorMatOn;
	
	#endregion
	
	#region Builtin functions
	void Start () {
	
	}
	
	void Update () {
		
		if(mainContainer.activeInHierarchy == true){
			
			mainIndicatorContainer.SetActive(true);
			villainIndicatorContainer.SetActive(false);
			gfIndicatorContainer.SetActive(false);
			
			// Every case turns the whole set off before lighting one entry, so only that entry
			// uses the on material. An index outside the cases leaves the materials as the
			// previous frame set them.
			switch(vbe.getCurrentIndex()){
				
				case 0:
					setOffAllIndicators(mainIndicator);
				
					mainIndicator[0].renderer.material =indicatorMatOn;
					break;
					
				case 1:
					setOffAllIndicators(mainIndicator);
					mainIndicator[1].renderer.material =indicatorMatOn;
					break;
					
				case 2:
					setOffAllIndicators(mainIndicator);
					mainIndicator[2].renderer.material =indicatorMatOn;
					break;
					
				case 3:
					setOffAllIndicators(mainIndicator);
					mainIndicator[3].renderer.material =indicatorMatOn;
					break;
					
				case 4:
					setOffAllIndicators(mainIndicator);
					mainIndicator[4].renderer.material =indicatorMatOn;
					break;
					
			}
			
		}
		
		if(villainContainer.activeInHierarchy == true){
			
			mainIndicatorContainer.SetActive(false);
			villainIndicatorContainer.SetActive(true);
			gfIndicatorContainer.SetActive(false);
			
			// Villain and gf handle indices 0-5, one more than main, so those indicator arrays
			// need at least six entries.
			switch(vbe.getCurrentIndexVillain()){
				
				case 0:
					setOffAllIndicators(villainIndicator);
					villainIndicator[0].renderer.material =indicatorMatOn;
					break;
					
				case 1:
					setOffAllIndicators(villainIndicator);
					villainIndicator[1].renderer.material =indicatorMatOn;
					break;
					
				case 2:
					setOffAllIndicators(villainIndicator);
					villainIndicator[2].renderer.material =indicatorMatOn;
					break;
					
				case 3:
					setOffAllIndicators(villainIndicator);
					villainIndicator[3].renderer.material =indicatorMatOn;
					break;
					
				case 4:
					setOffAllIndicators(villainIndicator);
					villainIndicator[4].renderer.material =indicatorMatOn;
					break;
					
				case 5:
					setOffAllIndicators(villainIndicator);
					villainIndicator[5].renderer.material =indicatorMatOn;
					break;
					
			}
			
		}
		
		// Checked last, so when gf is active alongside another container, its indicator container
		// is the one left visible.
		if(gfContainer.activeInHierarchy == true){
			
			mainIndicatorContainer.SetActive(false);
			villainIndicatorContainer.SetActive(false);
			gfIndicatorContainer.SetActive(true);
			
			switch(vbe.getCurrentIndexGF()){
				
				case 0:
					setOffAllIndicators(gfIndicator);
					gfIndicator[0].renderer.material =indicatorMatOn;
					break;
					
				case 1:
					setOffAllIndicators(gfIndicator);
					gfIndicator[1].renderer.material =indicatorMatOn;
					break;
					
				case 2:
					setOffAllIndicators(gfIndicator);
					gfIndicator[2].renderer.material =indicatorMatOn;
					break;
					
				case 3:
					setOffAllIndicators(gfIndicator);
					gfIndicator[3].renderer.material =indicatorMatOn;
					break;
					
				case 4:
					setOffAllIndicators(gfIndicator);
					gfIndicator[4].renderer.material =indicatorMatOn;
					break;
					
				case 5:
					setOffAllIndicators(gfIndicator);
					gfIndicator[5].renderer.material =indicatorMatOn;
					break;
					
			}
			
		}
	
	}
	#endregion
	#region Public Fucntions
	/// <summary>
	/// Every element needs a Renderer. The legacy renderer shortcut is used to swap each material
	/// to the off state.
	/// </summary>
	public void setOffAllIndicators(GameObject[] goArr){
		foreach(GameObject item in goArr){
			item.renderer.material = indicatorMatOff;
		}
	}
	#endregion
}
