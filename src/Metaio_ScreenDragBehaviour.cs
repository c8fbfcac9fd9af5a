/*
 * Turns touches into actions on the character containers. On each frame, LateUpdate walks every
 * touch. A touch that begins casts a ray to choose pickedObject, and later checks in the same pass
 * act on that choice. A one-finger drag moves a container across the ground plane. A stationary
 * double tap plays touch animations or toggles the info tab. A two-finger swipe turns every
 * container about Y. A single tap on an avatar collider selects that character through the
 * playXTree methods. The flags touchTreePhase, doubleTouchSwitch and colliderCheckerState make
 * each action fire once per touch, and they are cleared when any touch ends or is cancelled.
 */
using UnityEngine;

public class Metaio_ScreenDragBehaviour : MonoBehaviour {

	public AnimationSpeedController animationSpeedScript;
	public Metaio_DistanceControllerScript distanceController;
	public MetaioGUIButtons mgb;
	public GameObject mainContainer, villainContainer, gfContainer, infoContainer;
	public GameObject targetArrow;
	public Material targetArrowMat;
	public Texture targetArrowOriginal, targetArrowHighlighted;
	public Material InfoBorderMat;
	public Texture InfoBorderOriginal, InfoBorderHighlighted;

	private Transform pickedObject = null;
	/// <summary>
	/// Raycasts reach this far, so a touch on anything farther away picks nothing.
	/// </summary>
	private float maxPickingDistance = 15000.0f;
	/// <summary>
	/// This is the shared Y angle in degrees for all four rotated objects. Swipes change it, and
	/// each object is set to it absolutely.
	/// </summary>
	private float rotateFactor = 180.0f;
	public int speed = 5;
	public float minPinchSpeed = 5.0f;
	public float varianceInDistances = 5.0f;
	public bool infoTabBool;

	public bool colliderCheckerState;
	public bool collidersTempState;
	public bool touchTreePhase;
	public bool doubleTouchSwitch;
	
	public Collider[] mainAvatarColliders;
	public Collider[] villainAvatarColliders;
	public Collider[] gfAvatarColliders;

	bool ScalingState = false;	

	void Start () {
		
	}

	void LateUpdate() {
		foreach (Touch touch in Input.touches) {
			Ray ray = Camera.main.ScreenPointToRay(touch.position);

			// The pick is made only when a touch begins and is then held for the rest of that
			// touch. A miss sets it to null, which the two-finger rotation needs.
			if( touch.phase == TouchPhase.Began){
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit,  maxPickingDistance)) {
					pickedObject = hit.transform;
				}else{
					pickedObject = null;
				}
			}
			
			// The drag runs only for one finger on its first tap. Conditions read touch 0 from
			// Input, not the loop variable.
			if(Input.GetTouch(0).tapCount == 1 && Input.touchCount == 1 && touch.phase == TouchPhase.Moved && pickedObject != null){
				if(pickedObject.collider == mainContainer.collider || 
				   pickedObject.collider == villainContainer.collider || 
				   pickedObject.collider == gfContainer.collider ||
				   pickedObject.collider == infoContainer.collider 
				   ){
					Vector2 deltapos = touch.deltaPosition;	
					float halfScrWidth	= 0.5f * Screen.width;
					float halfScrHeight	= 0.5f * Screen.height;
					
					// The finger delta becomes a fraction of half the screen, so a full
					// half-screen swipe gives 1.
					float pixelOffsetX = deltapos.x / halfScrWidth;
					float pixelOffsetY = deltapos.y / halfScrHeight;

					Vector3 distanceObjCamera = pickedObject.transform.position - Camera.main.transform.position;		// distance to cam
					// The clip-plane height is derived from the object's distance times 3.5.
					// Larger values make the object move more per pixel.
					float clipPlaneDistance = distanceObjCamera.magnitude*3.5f;
					
					float fovY = Camera.main.fieldOfView * Mathf.Deg2Rad; 												// fov is saved in degrees, we use radian
					float clipPlaneHalfHeight = clipPlaneDistance * Mathf.Tan(fovY/2.0f);
					
					// Worked example: an object 10 units away gives a distance of 35. With a 60°
					// field of view, the half-height is 35·tan30° ≈ 20.2. A 100 px move on a 1000
					// px wide screen gives an offset of 0.2, which moves the object about 4 units.
					Vector3 localvector = new Vector3(clipPlaneHalfHeight * pixelOffsetX,
					                                  clipPlaneHalfHeight * pixelOffsetY, 0f);
					Vector3 globalvector = Camera.main.transform.TransformDirection(localvector);
					pickedObject.position += globalvector;
					// The height is forced back to 0, so a drag only changes X and Z.
					pickedObject.position = new Vector3(pickedObject.position.x, 0, pickedObject.position.z);

					// The info container is pinned at height 750 on every drag frame.
					infoContainer.transform.position = new Vector3(infoContainer.transform.position.x, 750, infoContainer.transform.position.z);

					if(pickedObject.collider == infoContainer.collider){
						targetArrowMat.mainTexture = targetArrowOriginal;
						InfoBorderMat.mainTexture = InfoBorderHighlighted;
					}else{
						targetArrowMat.mainTexture = targetArrowHighlighted;
					}
				}
			}
			
			
			if(Input.touchCount == 1){
				if(Input.GetTouch(0).tapCount == 2){
					// doubleTouchSwitch lets the double tap fire once until the touch ends.
					if(Input.GetTouch(0).phase == TouchPhase.Stationary && pickedObject != null && doubleTouchSwitch == false){
						doubleTouchSwitch = true;
						if(pickedObject.collider == mainContainer.collider ||
						   pickedObject.collider == villainContainer.collider || 
						   pickedObject.collider == gfContainer.collider && 
						   pickedObject.collider != infoContainer.collider
						   ){
							audio.PlayOneShot(mgb.clickHit, 0.3f);
							animationSpeedScript.playAnimation(mgb.getCurrentMain(), "onTouch");
							animationSpeedScript.playAnimation(mgb.getCurrentVillain(), "onTouch");
							// Villain indices 1 and 3 also animate the next villain, and 2 and 4
							// animate the previous one. Only the index tested decides which
							// neighbour also plays.
							if(mgb.getCurrentIndexVillain() == 1 || mgb.getCurrentIndexVillain() == 3){
								animationSpeedScript.playAnimation(mgb.getNextVillain(), "onTouch");
							}
							if(mgb.getCurrentIndexVillain() == 2 || mgb.getCurrentIndexVillain() == 4){
								animationSpeedScript.playAnimation(mgb.getPreviousVillain(), "onTouch");
							}
							
							animationSpeedScript.playAnimation(mgb.getCurrentGF(), "onTouch");
							// The same pairing applies to GF index 1, which plays the next GF, and
							// index 2, which plays the previous one.
							if(mgb.getCurrentIndexGF() == 1){
								animationSpeedScript.playAnimation(mgb.getNextGF(), "onTouch");
							}
							if(mgb.getCurrentIndexGF() == 2){
								animationSpeedScript.playAnimation(mgb.getPreviousGF(), "onTouch");
							}
						}else if(pickedObject.collider == infoContainer.collider){
							playInfoTab();
						}
					}	
				}
			}

			if(Input.touchCount == 2)
			{
				// The rotation needs two fingers and a touch that picked nothing, so a drag on a
				// container never rotates.
				if(Input.GetTouch(0).phase == TouchPhase.Moved && pickedObject == null){
					targetArrowMat.mainTexture = targetArrowHighlighted;
					if(Input.GetTouch(0).deltaPosition.x >= 0){
						// The clamp keeps each change within 0 to 3 degrees, sized by the swipe.
						rotateFactor -= Mathf.Clamp(Input.GetTouch(0).deltaPosition.x*1.0f, 0.0f, 3f);
						// All three containers and the arrow get the same angle, so they stay
						// aligned.
						mainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						villainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						gfContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						targetArrow.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					}else if(Input.GetTouch(0).deltaPosition.x < 0){
						rotateFactor += Mathf.Clamp(-Input.GetTouch(0).deltaPosition.x*1.0f, 0.0f, 3f);
						mainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						villainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						gfContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
						targetArrow.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					}
				}
			}
			
			// A single tap picks an avatar only while touchTreePhase is false. The playXTree call
			// sets it true, so one touch selects once.
			if(Input.GetTouch(0).tapCount == 1 && Input.touchCount ==1)
				if(pickedObject != null && pickedObject.collider != infoContainer.collider && touchTreePhase == false){
					if(colliderChecker(mainAvatarColliders)
					   || colliderChecker(villainAvatarColliders)
					   || colliderChecker(gfAvatarColliders)
					   ){
						if(mgb.getMainContainerState()){
							// The chain reads mainAvatarColliders up to index 4, so the array is
							// expected to have at least five entries.
							if(pickedObject.collider == mainAvatarColliders[0].collider){
								playMainTree(0);
							}else if(pickedObject.collider == mainAvatarColliders[1].collider){
								playMainTree(1);
							}else if(pickedObject.collider == mainAvatarColliders[2].collider){
								playMainTree(2);
							}else if(pickedObject.collider == mainAvatarColliders[3].collider){
								playMainTree(3);
							}else if(pickedObject.collider == mainAvatarColliders[4].collider){
								playMainTree(4);
							}
						}
						
						if(mgb.getVillainContainerState()){
							// The villain colliders 0–5 select tree indices 0, 2, 4, 5, 6 and 7,
							// not their own positions. The array is read up to index 5.
							if(pickedObject.collider == villainAvatarColliders[0].collider){
								playVillainTree(0);
							}else if(pickedObject.collider == villainAvatarColliders[1].collider){
								playVillainTree(2);
							}else if(pickedObject.collider == villainAvatarColliders[2].collider){
								playVillainTree(4);
							}else if(pickedObject.collider == villainAvatarColliders[3].collider){
								playVillainTree(5);
							}else if(pickedObject.collider == villainAvatarColliders[4].collider){
								playVillainTree(6);
							}else if(pickedObject.collider == villainAvatarColliders[5].collider){
								playVillainTree(7);
							}
						}
						
						if(mgb.getGFContainerState()){
							// The GF colliders 0–5 select tree indices 0, 1, 3, 4, 5 and 6.
							if(pickedObject.collider == gfAvatarColliders[0].collider){
								playGFTree(0);
							}else if(pickedObject.collider == gfAvatarColliders[1].collider){
								playGFTree(1);
							}else if(pickedObject.collider == gfAvatarColliders[2].collider){
								playGFTree(3);
							}else if(pickedObject.collider == gfAvatarColliders[3].collider){
								playGFTree(4);
							}else if(pickedObject.collider == gfAvatarColliders[4].collider){
								playGFTree(5);
							}else if(pickedObject.collider == gfAvatarColliders[5].collider){
								playGFTree(6);
							}
						}
					}
				}
			
			// The end or cancel of any touch clears the pick, the once-per-touch flags and both
			// highlight textures.
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){			
				pickedObject = null;
				touchTreePhase = false;
				colliderCheckerState = false;
				doubleTouchSwitch = false;
				ScalingState = false;
				targetArrowMat.mainTexture = targetArrowOriginal;
				InfoBorderMat.mainTexture = InfoBorderOriginal;
			}
		}
		
	}

	/// <summary>
	/// The order is: store the index in mgb, update the switcher, click, stop the current audio,
	/// show information, then play bios. Each step reads the indices back from mgb. Setting
	/// touchTreePhase stops LateUpdate from selecting again during this touch.
	/// </summary>
	public void playMainTree(int index){
		mgb.setCurrentIndex(index);
		mgb.characterSwitcherCTRL.getCurrentCharacterForTree(mgb.getCurrentIndex());
		mgb.playClick();
		
		distanceController.audioStop();
		
		distanceController.ShowInformation(
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);
		
		distanceController.playBios(			
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);	

		touchTreePhase = true;
	}
	
	/// <summary>
	/// This has the same sequence as playMainTree, applied to the villain index.
	/// </summary>
	public void playVillainTree(int index){
		mgb.setCurrentIndexVillain(index);
		mgb.villainSwitcherCTRL.getCurrentCharacterForTree(mgb.getCurrentIndexVillain());
		mgb.playClick();
		
		distanceController.audioStop();
		
		distanceController.ShowInformation(
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);
		
		distanceController.playBios(			
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);	

		touchTreePhase = true;
	}
	
	/// <summary>
	/// This has the same sequence as playMainTree, applied to the GF index.
	/// </summary>
	public void playGFTree(int index){
		mgb.setCurrentIndexGF(index);
		mgb.gfSwitcherCTRL.getCurrentCharacterForTree(mgb.getCurrentIndexGF());
		mgb.playClick();
		
		distanceController.audioStop();
		
		distanceController.ShowInformation(
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);
		
		distanceController.playBios(			
			mgb.getCurrentIndex(), 
			mgb.getCurrentIndexVillain(), 
			mgb.getCurrentIndexGF(), 
			distanceController.getDistanceInt(),
			false);	

		touchTreePhase = true;
	}

	public void setInfoTabBool(bool tabState){
		infoTabBool = tabState;
	}

	/// <summary>
	/// Toggles the info tab. When it is off, the method plays the info with the flag still false
	/// and then turns it on. When it is on, the method stops audio and turns it off.
	/// </summary>
	public void playInfoTab(){
		if(infoTabBool == false){
			distanceController.playActuallInfo(
				mgb.getCurrentIndex(), 
				mgb.getCurrentIndexVillain(), 
				mgb.getCurrentIndexGF(), 
				distanceController.getDistanceInt(),
				infoTabBool);
			infoTabBool = true;
		}else{
			distanceController.audioStop();
			infoTabBool = false;
		}
	}

	/// <summary>
	/// The result ORs into colliderCheckerState, which stays true once any match is found. Only a
	/// touch ending clears it, so later calls in the same touch return true. pickedObject must be
	/// non-null.
	/// </summary>
	public bool colliderChecker(Collider[] colliders){
	
		foreach(Collider col in colliders){
			collidersTempState = (pickedObject.collider == col.collider ? true : false);
			colliderCheckerState = colliderCheckerState || collidersTempState;
		}
		
		return colliderCheckerState;
	}

	/// <summary>
	/// ScalingState is cleared when a touch ends.
	/// </summary>
	public bool getScalingState(){
		return ScalingState;
	}
}
