using UnityEngine;

/// <summary>
/// This script takes a screenshot when the GUI Screenshot Button is touched
/// </summary>
public class GUIScreenshotButton : MonoBehaviour {
		
	// Public Scripts
	public ScreenshotHandler screenHandler; 
	public GameObject ScreenshotController;
	public Texture Active; // Texture for GUI Screenshot Button when activated
	public Texture nonActive; // Texture for GUI Screenshot Button when suspended
	
	/// <summary>
	/// Checks whether the Screenshot Button is touched
	/// </summary>
	void Update () 
	{
		// The button reverts to inactive only when there is no touch. With two or more touches the
		// texture is left unchanged.
		if(Input.touches.Length <= 0)
		{
			// No Touch inputs
			guiTexture.texture = nonActive;
		}
		else if(Input.touches.Length == 1)
		{
			// If touch hits the GUI itself
			if (guiTexture.HitTest(Input.GetTouch(0).position))
			{	
				// Touch Phases for Mobile
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					guiTexture.texture = Active;
				}
				
				// Only the instance assigned as ScreenshotController fires, so duplicate copies of
				// this script can show the highlight without capturing.
				if(Input.GetTouch(0).phase == TouchPhase.Ended && this.gameObject == ScreenshotController)
				{
					screenHandler.TakeScreenshot();
				}
			}
		}
	}
}
