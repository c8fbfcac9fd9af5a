/*
 * Makes the attached object act as one menu button. With no touches it shows its resting texture.
 * A single touch on its GUI texture plays a sound and highlights it on Began, then runs an action
 * on Ended. The action is chosen by which public reference is the same object as this one.
 */
using UnityEngine;

public class Main_Menu_02 : MonoBehaviour {
	
	//Main Containers
	public GameObject InstructionContainer;
    public GameObject Buttons;
	
	//Buttons inside
	public GameObject AW;
	public GameObject Instruction;
	public GameObject Exit;
	
	public GameObject Buttons_SDK;
	public GameObject Vuforia;
	public GameObject Metaio;
	
	public Texture Active;
	public Texture nonActive;
	
	public AudioClip SFX_select;
	
	/// <summary>
	/// Holds the SDK buttons' visibility from before the last AW tap, so true means they are now
	/// hidden and AW rests non-active; starts true.
	/// </summary>
	private bool Button_SDK_State = true;
	
	void Update () {
		
		if(Input.touches.Length <= 0){
			/* If no touches on the screen */
			if(this.gameObject == AW){if(Button_SDK_State){guiTexture.texture = nonActive;}else{guiTexture.texture = Active;}}
			else{guiTexture.texture = nonActive;}
			
		}else if(Input.touches.Length == 1){
			/* If there is touch on the screen */
			if(guiTexture.HitTest(Input.GetTouch(0).position)){
				
				if(Input.GetTouch(0).phase == TouchPhase.Began){audio.PlayOneShot(SFX_select);guiTexture.texture = Active;}
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					
					if(this.gameObject == AW){
							
						// Reads the SDK buttons' current visibility and flips the menu: if they
						// were shown, they hide and Instruction and Exit reappear, and the
						// reverse.
						Button_SDK_State = Buttons_SDK.activeInHierarchy;
						
						Instruction.SetActive(Button_SDK_State);
						Exit.SetActive(Button_SDK_State);
						Buttons_SDK.SetActive(!Button_SDK_State);
						
					}else if(this.gameObject == Instruction){
						//when instruction is clicked
						InstructionContainer.SetActive(true);
						Buttons.SetActive(false);
						
					}else if(this.gameObject == Vuforia){
						
						Application.LoadLevel("LoadingVuforia");
						
					}else if(this.gameObject == Metaio){
						
						Application.LoadLevel("LoadingMetaio");
						
					}else if(this.gameObject == Exit){
						
						Application.Quit();
					}
				}
			}
		}
	}
}
