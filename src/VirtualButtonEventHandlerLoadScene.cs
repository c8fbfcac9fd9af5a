using UnityEngine;


public class VirtualButtonEventHandlerLoadScene : MonoBehaviour, IVirtualButtonEventHandler {

	//takes data from VirtualButtonBehaviour, sent to Event descriptor for data action

    public string SceneName;
	
	// SOUND EFFECTS
	public AudioClip click;
	
	public TextMesh ButtonText;
	public Material ButtonMat;
	public Texture unpressedTexture;
	public Texture pressedTexture;
	
	public float SecondsVisible;

	// Use this for initialization
	void Start () {

		VirtualButtonBehaviour[] vbs = GetComponentsInChildren<VirtualButtonBehaviour>();

		for (int i = 0; i < vbs.Length; ++i)
		{
			vbs[i].RegisterEventHandler(this);
		}
	}

	//EVENTS WHEN THE BUTTONS ARE PRESSED
    public void OnButtonPressed(VirtualButtonAbstractBehaviour vb)
    {
		
		switch (vb.VirtualButtonName) {
		
		case "VirtualButtonLoadAnotherScene":
			//play sound
			audio.PlayOneShot (click, 0.3f);
			
			// The scene is not loaded on press, only on release.
			ButtonMat.mainTexture = pressedTexture;
			ButtonText.text = "LOADING SCENE...";
			ButtonText.color = Color.green;
			break;
		
		}
		
	}	
	
	//EVENTS WHEN THE BUTTONS ARE RELEASED
	public void OnButtonReleased(VirtualButtonAbstractBehaviour vb)
    {
		if (vb.VirtualButtonName != "VirtualButtonLoadAnotherScene")
			return;
		ButtonMat.mainTexture = unpressedTexture;
		// The delay keeps the pressed state visible for SecondsVisible seconds before the scene
		// changes.
		Invoke("LoadAnotherScene", SecondsVisible);
		
	}
	
	private void LoadAnotherScene(){
		
		Application.LoadLevel(SceneName);
		
	}
	
}
