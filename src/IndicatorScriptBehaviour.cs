/*
 * Each frame, lights one indicator for the selected character of whichever container is active,
 * and shows only that container's indicator row. An indicator is lit by resetting the whole row to
 * indicatorMatOff and then giving one entry indicatorMatOn. Indices without a case skip the reset,
 * so the row keeps its previous materials. The three container checks are independent, so if
 * several containers are active, the last one, gf, decides which row stays visible.
 */
using UnityEngine;

public class IndicatorScriptBehaviour : MonoBehaviour {
	
	public VirtualButtonEventHandler vbe;
	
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
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(mainContainer.activeInHierarchy){
			mainIndicatorContainer.SetActive(true);
			villainIndicatorContainer.SetActive(false);
			gfIndicatorContainer.SetActive(false);
			// Main indices map straight to indicators 0..4.
			switch(vbe.getCurrentIndex()){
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
			// Villain indices 1 and 2 share indicator 1, and 3 and 4 share indicator 2, matching
			// the pairs that DistanceControllerScript.onCloseUpCamera animates together; 5, 6 and
			// 7 map to 3, 4 and 5.
			switch(vbe.getCurrentIndexVillain()){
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
			// GF indices 1 and 2 share indicator 1, and 3 to 6 map one lower, to 2 to 5, so
			// gfIndicator needs six entries.
			switch(vbe.getCurrentIndexGF()){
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
	/// Sets every entry of the array to the off material; every entry needs a Renderer.
	/// </summary>
	public void setOffAllIndicators(GameObject[] goArr){
		
		foreach(GameObject indicator in goArr){
					indicator.renderer.material = indicatorMatOff;
				}
				
	}
}
