using UnityEngine;

/** Metaio_GUI_Button_Control
* 
* Control the ability of the simulated GUI buttons to interact with AR Scene.
*
*
* Used with characters prefab and OSX GUI object
* 
**/

public class Metaio_GUI_Button_Control : MonoBehaviour {
	
	public MetaioGUIButtons mgb;
	
	public GameObject Next;
	public GameObject Previous;
	public GameObject Center;
	public GameObject AnimationCheck;
	public GameObject TreeCheck;
	public GameObject AudioCheck;
	public GameObject Main;
	public GameObject Villain;
	public GameObject GF;
	public GameObject Button_2D;
	public GameObject Button_3D;
	public Texture Active;
	public Texture nonActive;
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length <= 0){
		  // When we release our finger, or when we are not touching the screen.
			if(gameObject != AnimationCheck && gameObject != TreeCheck && gameObject != AudioCheck){
				guiTexture.texture = nonActive;
			}
		}else if (Input.touches.Length == 1){
			if (guiTexture.HitTest(Input.GetTouch(0).position)){
				if (Input.GetTouch(0).phase == TouchPhase.Began){
					if(gameObject != AnimationCheck && gameObject != TreeCheck && gameObject != AudioCheck){
						guiTexture.texture = Active;
					}
				}
				// Actions fire on touch-up, and only when the finger ends over this button. Each
				// button acts by matching its own object against the assigned fields, so the first
				// match in this chain decides.
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					
					if(gameObject == Next){
						mgb.SimulatedNextButton();
					}else if(gameObject == Previous){
						mgb.SimulatedPreviousButton();
					}else if(gameObject == Center){
						mgb.SimulatedCenterButton();
					}else if(gameObject == AnimationCheck){
						mgb.SimulatedAnimationButton();
					}else if(gameObject == TreeCheck){
						mgb.SimulatedTreeButton();
					}else if(gameObject == Main){
						mgb.SimulatedMainButton();
					}else if(gameObject == Villain){
						mgb.SimulatedVillainButton();
					}else if(gameObject == GF){
						mgb.SimulatedGFButton();
					}else if(gameObject == AudioCheck){
						mgb.SimulatedMuteButton();
					}else if(gameObject == Button_2D ){
						// The 2D and 3D buttons swap places. Only one is visible, and it offers
						// the other tracking mode next.
						metaio.MetaioSDKUnity.startInstantTracking("INSTANT_2D", string.Empty); 
						gameObject.SetActive(false);
						Button_3D.gameObject.SetActive(true);
					}else if(gameObject == Button_3D ){
						metaio.MetaioSDKUnity.startInstantTracking("INSTANT_3D", string.Empty); 
						gameObject.SetActive(false);
						Button_2D.gameObject.SetActive(true);
					}
				}
			}
		}
	}
}
