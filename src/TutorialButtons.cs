using UnityEngine;

public class TutorialButtons : MonoBehaviour {
	
	/// <summary>
	/// The static index keeps the tutorial page across scene loads and is shared by every
	/// TutorialButtons instance.
	/// </summary>
	private static int i = 0;
	
	//Controller for the main page
	public MMController mmController;
	
	//For tutorial selection
	public TutorialController tutController;
	
	public GameObject Next;
	public GameObject Previous;
	public GameObject Back;
	
	public Texture Active;
	public Texture nonActive;
	
	void Start(){
		// Previous is hidden on the first page.
		Previous.SetActive(i==0 ? false : true);
		tutController.onClickTutorial();
	}

	void Update () {
		
		if(Input.touches.Length <= 0){
			
			//If no touches on the screen
			guiTexture.texture = nonActive;
		}else if(Input.touches.Length == 1){
			
			//If there is touch on the screen
			if(guiTexture.HitTest(Input.GetTouch(0).position)){
				
				if(Input.GetTouch(0).phase == TouchPhase.Began){guiTexture.texture = Active;}
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					
					if(this.gameObject == Next){
						
						//when next button is pressed (to see the other tutorial page)
						if(Next.activeInHierarchy){i = (i == tutController.getTutorialLength() - 1)? 0 : ++i;}
						
					}else if(this.gameObject == Previous){
						
						//when prev button is pressed (to view previous tutorial page)
						if(Previous.activeInHierarchy){i = (i == 0)? tutController.getTutorialLength() - 1 : --i;}
						
					}else if(this.gameObject == Back){
						
						//when back is pressed (goes back to main menu)
						mmController.pressBackButtonSimulated();
						
					}
					
					// Button visibility is worked out again after every release, whichever button
					// was tapped.
					Previous.SetActive(i==0 ? false : true);
					Next.SetActive(i == tutController.getTutorialLength() - 1 ? false : true);
					
					//back button is shown only when next is hidden
					if(Next.activeInHierarchy){
						// Back replaces Next on the last page.
						Back.SetActive(false);
					}else{Back.SetActive(true);}
										
					tutController.onClickTutorial();
					
				}
			}
		}
	}
	
	//Getter for index
	public int getIndex(){return i;}
	
}
