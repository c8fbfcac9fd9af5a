using UnityEngine;


public class MMController : MonoBehaviour {
	
	//Main Containers
	public GameObject InstructionContainer;
    public GameObject Buttons;

	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			//if instructions are open, hide it, otherwise exit app
			if(InstructionContainer.activeInHierarchy){
				pressBackButtonSimulated();
			}
			else{
				Application.Quit();
			}
			
		}
	
	}
	
	//if back button is clicked within the instruction
	public void pressBackButtonSimulated()
    {
   		InstructionContainer.SetActive(false);
        Buttons.SetActive(true);
    }
	
}
