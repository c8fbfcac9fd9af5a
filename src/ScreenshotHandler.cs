using UnityEngine;
using System.IO;

public class ScreenshotHandler : MonoBehaviour
{
	
	private int screenshotCount = 0;
	
	public AudioClip SFX_screenshot;

	public void TakeScreenshot()
	{
		
		string ssFilename;
		
		// The loop retries while a file of that name exists, and the count suffix makes every
		// attempt a different name.
		do{
			
			string mSec = System.DateTime.Now.Millisecond.ToString();
			string sec = System.DateTime.Now.Second.ToString();
			string min = System.DateTime.Now.Minute.ToString();
			string hr = System.DateTime.Now.Hour.ToString();
			screenshotCount++;
			
			ssFilename = "FinalFantasyVIII_AW_" + hr + "-" + min + "-" + sec + "-" + mSec + screenshotCount + ".png";
			
		}while(File.Exists(Application.persistentDataPath + "/../../../../DCIM/Camera/" + ssFilename));
		
		audio.PlayOneShot(SFX_screenshot);
		
		// The file is written at a path relative to the app's data folder, the one checked above.
		Application.CaptureScreenshot("../../../../DCIM/Camera/" + ssFilename);

	}
	
}
