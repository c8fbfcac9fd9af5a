using UnityEngine;

public class SplashScreenPlaneScript : MonoBehaviour {

	public Texture PortraitTextureAndroid;
	public Texture LandscapeTextureAndroid;

	public string SceneToLoad;
	public float SecondsVisible = 1;
	// Use this for initialization
	void Start () {
        #if UNITY_ANDROID && !UNITY_EDITOR
            if (Application.platform == RuntimePlatform.Android && int.Parse(Application.unityVersion.Substring(0,1)) >= 4)
            {
                SecondsVisible += 1.5f;
            }
        #endif
		Invoke("LoadMainScene", SecondsVisible);
	}
	
	private void LoadMainScene()
	{
		Application.LoadLevel(SceneToLoad);
	}
}
