/*
 * Each frame, shows the indicator group that matches the active character container and lights the
 * indicator for that container's current index read from mgb, giving every other indicator in the
 * group the off material. Each group maps indices to its own indicator slots, and in the villain
 * and gf groups two neighbouring indices share one slot. If more than one container is active, the
 * later block in Update overrides the earlier ones, so gf wins over villain and villain over main.
 */
using UnityEngine;

/** Metaio_IndicatorScriptBehaviour
* 
* Hightlights the index of the character that is being proximity tracked
*
* Used with characters prefab and OSX GUI object
* 
**/


public class Metaio_IndicatorScriptBehaviour : MonoBehaviour {

	/// <summary>
	/// Source of the three current character indices, read fresh every frame.
	/// </summary>
	public MetaioGUIButtons mgb;
	
	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;


	public GameObject mainIndicatorContainer; 
	public GameObject villainIndicatorContainer; 
	public GameObject gfIndicatorContainer; 
	
	/// <summary>
	/// Every element needs a renderer, because setOffAllIndicators assigns a material to each one.
	/// </summary>
	public GameObject[] mainIndicator;
	public GameObject[] villainIndicator;
	public GameObject[] gfIndicator;
	
	public Material indicatorMatOff;
	public Material indicatorMatOn;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(mainContainer.activeInHierarchy){
			mainIndicatorContainer.SetActive(true);
			villainIndicatorContainer.SetActive(false);
			gfIndicatorContainer.SetActive(false);
				// Indices 0 to 4 light the slot of the same number. Any other index matches no
				// case, so the indicators keep the materials they had in the previous frame.
				switch (mgb.getCurrentIndex()) {
				case 0:
					setOffAllIndicators(mainIndicator);
					mainIndicator[0].renderer.material = indicatorMatOn;			
				break;
				case 1:
					setOffAllIndicators(mainIndicator);
					mainIndicator[1].renderer.material = indicatorMatOn;			
				break;
				case 2:
					setOffAllIndicators(mainIndicator);
					mainIndicator[2].renderer.material = indicatorMatOn;			
				break;
				case 3:
					setOffAllIndicators(mainIndicator);
					mainIndicator[3].renderer.material = indicatorMatOn;			
				break;
				case 4:
					setOffAllIndicators(mainIndicator);
					mainIndicator[4].renderer.material = indicatorMatOn;			
				break;
			}
		}
		
		
		if(villainContainer.activeInHierarchy){
			mainIndicatorContainer.SetActive(false);
			villainIndicatorContainer.SetActive(true);
			gfIndicatorContainer.SetActive(false);
				// Indices 1 and 2 both light slot 1, and indices 3 and 4 both light slot 2. From 5
				// to 7 the slot is the index minus 2, so index 6 lights slot 4. An index of 8 or
				// more matches no case and leaves the previous highlight in place.
				switch (mgb.getCurrentIndexVillain()) {
				case 0:
					setOffAllIndicators(villainIndicator);
					villainIndicator[0].renderer.material = indicatorMatOn;			
				break;
				case 1:
					setOffAllIndicators(villainIndicator);
					villainIndicator[1].renderer.material = indicatorMatOn;			
				break;
				case 2:
					setOffAllIndicators(villainIndicator);
					villainIndicator[1].renderer.material = indicatorMatOn;			
				break;
				case 3:
					setOffAllIndicators(villainIndicator);
					villainIndicator[2].renderer.material = indicatorMatOn;			
				break;
				case 4:
					setOffAllIndicators(villainIndicator);
					villainIndicator[2].renderer.material = indicatorMatOn;			
				break;
				case 5:
					setOffAllIndicators(villainIndicator);
					villainIndicator[3].renderer.material = indicatorMatOn;			
				break;
				case 6:
					setOffAllIndicators(villainIndicator);
					villainIndicator[4].renderer.material = indicatorMatOn;			
				break;
				case 7:
					setOffAllIndicators(villainIndicator);
					villainIndicator[5].renderer.material = indicatorMatOn;			
				break;
			}
		}
		
		if(gfContainer.activeInHierarchy){
			mainIndicatorContainer.SetActive(false);
			villainIndicatorContainer.SetActive(false);
			gfIndicatorContainer.SetActive(true);
				// Indices 1 and 2 share slot 1. From 3 on the slot is the index minus 1, so index
				// 5 lights slot 4.
				switch (mgb.getCurrentIndexGF()) {
				case 0:
					setOffAllIndicators(gfIndicator);
					gfIndicator[0].renderer.material = indicatorMatOn;			
				break;
				case 1:
					setOffAllIndicators(gfIndicator);
					gfIndicator[1].renderer.material = indicatorMatOn;			
				break;
				case 2:
					setOffAllIndicators(gfIndicator);
					gfIndicator[1].renderer.material = indicatorMatOn;			
				break;
				case 3:
					setOffAllIndicators(gfIndicator);
					gfIndicator[2].renderer.material = indicatorMatOn;			
				break;
				case 4:
					setOffAllIndicators(gfIndicator);
					gfIndicator[3].renderer.material = indicatorMatOn;			
				break;
				case 5:
					setOffAllIndicators(gfIndicator);
					gfIndicator[4].renderer.material = indicatorMatOn;			
				break;
				case 6:
					setOffAllIndicators(gfIndicator);
					gfIndicator[5].renderer.material = indicatorMatOn;			
				break;
			}
		}
	}
	
	/// <summary>
	/// Sets the off material on every element of goArr. Each switch case calls this before applying
	/// the on material, so only one indicator in the group stays lit.
	/// </summary>
	public void setOffAllIndicators(GameObject[] goArr){
		
		foreach(GameObject indicator in goArr){
            indicator.renderer.material = indicatorMatOff;
        }
		
	}

}
