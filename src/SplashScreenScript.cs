using UnityEngine;

public class SplashScreenScript : MonoBehaviour 
{
	public Texture LandscapeTextureAndroid;

	public string SceneToLoad;
	public float SecondsVisible = 1;
	
	private bool orientationState;
	private Texture OrientationTexture;
	
	// Use this for initialization
	void Start () 
	{
        #if UNITY_ANDROID && !UNITY_EDITOR
            if (Application.platform == RuntimePlatform.Android && int.Parse(Application.unityVersion.Substring(0, 1)) >= 4)
            {
                SecondsVisible = SecondsVisible;
            }
        #endif
		
		orientationState = (QCARRuntimeUtilities.ScreenOrientation == ScreenOrientation.Portrait) ? true : false;
		
		Invoke("LoadMainScene", SecondsVisible);
	}
	
	void Update()
	{
		if (QCARRuntimeUtilities.ScreenOrientation == ScreenOrientation.Portrait) 
		{
			
			orientationState = true;
			
		}
		
		if (QCARRuntimeUtilities.ScreenOrientation == ScreenOrientation.LandscapeLeft) 
		{
			
			orientationState = false;
		}
	}
	
	void OnGUI()
	{
		if (!orientationState) 
		{
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), LandscapeTextureAndroid);
		}
	}

	
	private void LoadMainScene()
	{
		Application.LoadLevel(SceneToLoad);
		
	}
}
