using UnityEngine;

public class TutorialController : MonoBehaviour {
	
	public AudioClip SFX_select;
	
	//Imports script
	public TutorialButtons tutButton;
	
	//List of Tutorials
	public GameObject[] TutorialArr;
	

	public void onClickTutorial(){
		
		// Only indexes 0 to 7 are handled, so any later page is never shown.
		switch(tutButton.getIndex()){
			//whenever tutorial index is changed through next or prev buttons
			case 0: ViewTutorial(0); break;
			case 1: ViewTutorial(1); break;
			case 2: ViewTutorial(2); break;
			case 3: ViewTutorial(3); break;
			case 4: ViewTutorial(4); break;
			case 5: ViewTutorial(5); break;
			case 6: ViewTutorial(6); break;
			case 7: ViewTutorial(7); break;
		}
	}
	
	//Hide everything from array
	private void HideEverything(GameObject[] arr){
		// Every page is hidden before one is shown, so only one page is visible at a time.
		foreach(GameObject g in arr){g.SetActive(false);}
	}
	
	//Shows tutorial based on parameter
	private void ViewTutorial(int index){
		
		HideEverything(TutorialArr);
		
		TutorialArr[index].SetActive(true);
		
		audio.PlayOneShot(SFX_select);
		
	}
	
	//Getter for tutorial array length
	public int getTutorialLength(){
		return TutorialArr.Length;
	}

}
