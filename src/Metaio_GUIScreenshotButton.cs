using UnityEngine;


/** Metaio_GUIScreenshotButton
* 
* Controlls the screenshot GUI
*
* Used with characters prefab and OSX GUI object
* 
**/


public class Metaio_GUIScreenshotButton : MonoBehaviour {
	
	public ScreenshotHandler screenHandler;
	public GameObject ScreenshotController;
	public GameObject GUIButtonsContainer;
	public Texture Active;
	public Texture nonActive;
	
	
	void Update(){
		// With no touches, the button gets its idle texture back and the other GUI buttons
		// reappear.
		if (Input.touches.Length <= 0){
		  // When we release our finger, or when we are not touching the screen.
			guiTexture.texture = nonActive;
			GUIButtonsContainer.SetActive(true);
		}else if (Input.touches.Length == 1){
			
			// Only single-finger touches are handled; with two or more fingers nothing changes.
			if (guiTexture.HitTest(Input.GetTouch(0).position)){
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						guiTexture.texture = Active;
						// The other buttons are hidden from touch-down so they don't appear in the
						// screenshot. The next frame with no touches shows them again.
						GUIButtonsContainer.SetActive(false);
					}
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					// A screenshot is taken only on touch-up over the button, and only when this
					// object is the one set as ScreenshotController.
					if(gameObject == ScreenshotController){
						screenHandler.TakeScreenshot();
					}
				}
			}
		}
	}
}
