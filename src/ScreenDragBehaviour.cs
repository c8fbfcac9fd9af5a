/*
 * Turns touch input on the AR scene into actions on three character containers and an info panel.
 * Each LateUpdate picks the object under a new touch by raycast and keeps it in pickedObject. By
 * finger count it then drags that object on the ground plane, fires a double-tap animation or info
 * toggle, pinch-scales the three containers, or swipes their shared yaw. A single tap on an avatar
 * collider pushes a new character index into vbe and starts its tree, info and bios through
 * distanceController. The flags touchTreePhase, doubleTouchSwitch and colliderCheckerState stay
 * set until a touch ends or is cancelled, which clears them and restores both highlight textures.
 */
using UnityEngine;


public class ScreenDragBehaviour : MonoBehaviour
{
	public AnimationSpeedController animationSpeedScript;
	public DistanceControllerScript distanceController;
	public VirtualButtonEventHandler vbe;

	public GameObject mainContainer;
	public GameObject villainContainer;
	public GameObject gfContainer;
	public GameObject infoContainer;
		/* Target Arrow Behaviour*/
	public GameObject targetArrow;
	public Material targetArrowMat;
	public Texture targetArrowOriginal;
	public Texture targetArrowHighlighted;
		
		/*Info Border Behaviour*/
	public Material InfoBorderMat;
	public Texture InfoBorderOriginal;
	public Texture InfoBorderHighlighted;

	/// <summary>
	/// Raycasts beyond this many world units pick nothing, so pickedObject stays null.
	/// </summary>
	private float maxPickingDistance = 15000;
	/// <summary>
	/// Uniform scale shared by the three containers; it starts at 1 and, after any pinch step, is
	/// held between 0.7 and 4.
	/// </summary>
	private float scaleFactor = 1f;
	/// <summary>
	/// Absolute yaw in degrees, starting at 180, written to the three containers and the target
	/// arrow on every swipe frame.
	/// </summary>
	private float rotateFactor = 180f;
	/// <summary>
	/// Transform hit when the current touch began, or null when nothing was hit or after any touch
	/// ends; every gesture below tests it first.
	/// </summary>
	private Transform pickedObject = null;
	
	public bool infoTabBool;
	public bool colliderCheckerState;
	public bool collidersTempState;
	public bool touchTreePhase;
	public bool doubleTouchSwitch;
	/// <summary>
	/// True from the first frame of a qualifying pinch until any touch ends; other code reads it
	/// through getScalingState.
	/// </summary>
	private bool ScalingState = false;
	
	/// <summary>
	/// Used only in the scale step. With 5 here and scaleFactor at most 4, scaleFactor - speed is
	/// negative, so the clamp always yields its 0.1 floor.
	/// </summary>
	public int speed = 5;
	
	/// <summary>
	/// Minimum speed of both fingers, in pixels per second, before a pinch changes the scale.
	/// </summary>
	public float minPinchSpeed = 5f;
	public float varianceInDistances = 5f;
	
	/// <summary>
	/// Matched by position in the tap section below: the main array is read at indices 0 to 4, and
	/// the villain and gf arrays at 0 to 5. Each needs at least that many entries while its
	/// container is active.
	/// </summary>
	public Collider[] mainAvatarColliders;
	public Collider[] villainAvatarColliders;
	public Collider[] gfAvatarColliders;
	
	void Start()
	{
		
	}
	
	void LateUpdate()
	{
		// Every active touch runs the whole body. Most blocks read Input.GetTouch(0) rather than
		// this touch, so with one finger the two are the same touch.
		foreach (Touch touch in Input.touches)
		{
			// Cast ray from touch position
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			
		
			if (touch.phase == TouchPhase.Began)
			{
				// Now cast ray and chech if it hit something
				RaycastHit hit = new RaycastHit();
				
				// A miss clears the pick, so an earlier selection does not carry into the new
				// touch.
				if (Physics.Raycast(ray, out hit, maxPickingDistance))
				{
					pickedObject = hit.transform;
				}
				else
				{
					pickedObject = null;
				}
			}
			
			// Single Touch Moving 
			if (Input.GetTouch(0).tapCount == 1 && Input.touchCount == 1 && touch.phase == TouchPhase.Moved && pickedObject != null)
			{

				// Only the four containers can be dragged; a pick on an avatar collider or any
				// other object is ignored here.
				if(pickedObject.collider == mainContainer.collider
				|| pickedObject.collider == villainContainer.collider
				|| pickedObject.collider == gfContainer.collider
				|| pickedObject.collider == infoContainer.collider)
				{
				
					// deltaPosition is halved against half the screen size, so a drag across the
					// full width gives pixelOffsetX = 2; the result is scaled by the frustum
					// half-height at 3.5 times the camera distance.
					Vector2 dragD = touch.deltaPosition;
		            
					float halfScrWidth = 0.5f * Screen.width;
					float halfScrHeight = 0.5f * Screen.height;
		 
					float pixelOffsetX = dragD.x / halfScrWidth;
					float pixelOffsetY = dragD.y / halfScrHeight;
		
					Vector3 lookAtVec = pickedObject.transform.position - Camera.main.transform.position;
					float camlookAtVecDist = lookAtVec.magnitude * 3.5f;
		 
					float vFov = Camera.main.fieldOfView * Mathf.Deg2Rad;
					float h = camlookAtVecDist * Mathf.Tan(vFov / 2);
		
					Vector3 dragVectorInCameraSpace = new Vector3(h * pixelOffsetX, h * pixelOffsetY, 0);
					Vector3 dragVectorInWorldSpace = Camera.main.transform.TransformDirection(dragVectorInCameraSpace);
					pickedObject.position = pickedObject.position + dragVectorInWorldSpace;
					// Zeroing y keeps the dragged container on the ground plane however the camera
					// is tilted, so only x and z follow the finger.
					pickedObject.position = new Vector3(pickedObject.position.x,0,pickedObject.position.z);
					
					// Every drag frame pins the info panel back to a height of 750, whichever
					// container moved.
					infoContainer.transform.position = new Vector3(infoContainer.transform.position.x,
					750f,infoContainer.transform.position.z);
					
					// Dragging the info panel highlights its border and leaves the arrow plain;
					// dragging a character container highlights the arrow instead.
					if(pickedObject.collider == infoContainer.collider)
					{
						
						targetArrowMat.mainTexture = targetArrowOriginal;
						InfoBorderMat.mainTexture = InfoBorderHighlighted;
					}
					else
					{
						
						targetArrowMat.mainTexture = targetArrowHighlighted;
					}
				}
			}
			// Single Touch Click
			if(Input.touchCount == 1)
			{
				// tapCount reaches 2 on a quick second tap; the stationary check below waits for
				// the finger to rest before acting.
				if(Input.GetTouch(0).tapCount == 2)
				{
					// Double touch event 
					if (Input.GetTouch(0).phase == TouchPhase.Stationary && pickedObject != null && doubleTouchSwitch == false)
					{
						// Latched so that one double tap fires once, although the finger stays
						// stationary over many frames; the touch-end block clears it.
						doubleTouchSwitch = true;
					
						if ((pickedObject.collider == mainContainer.collider ||
					    	pickedObject.collider == villainContainer.collider ||
					    	pickedObject.collider == gfContainer.collider) &&
					   	 	pickedObject.collider != infoContainer.collider)
						{
										
							audio.PlayOneShot (vbe.clickHit, .3f);
							
							animationSpeedScript.playAnimation (vbe.getCurrentMain (), "onTouch");
							
							animationSpeedScript.playAnimation (vbe.getCurrentVillain (), "onTouch");
										
							// Villain indices 1 and 2, and 3 and 4, are shown as pairs, so the
							// current villain's partner is animated too: 1 or 3 uses the next, 2
							// or 4 the previous.
							if (vbe.getCurrentIndexVillain () == 1 || vbe.getCurrentIndexVillain () == 3) {
											animationSpeedScript.playAnimation (vbe.getNextVillain (), "onTouch");	
							}
							
							if (vbe.getCurrentIndexVillain () == 2 || vbe.getCurrentIndexVillain () == 4) {
											animationSpeedScript.playAnimation (vbe.getPreviousVillain (), "onTouch");	
							}
										
							animationSpeedScript.playAnimation (vbe.getCurrentGF (), "onTouch");
										
							// The gf indices 1 and 2 pair up the same way.
							if (vbe.getCurrentIndexGF () == 1) {
										animationSpeedScript.playAnimation (vbe.getNextGF (), "onTouch");	
							}
										
							if (vbe.getCurrentIndexGF () == 2) {
											animationSpeedScript.playAnimation (vbe.getPreviousGF (), "onTouch");	
							}
							}
									
							else if (pickedObject.collider == infoContainer.collider) {
											// A double tap on the info panel toggles its info
											// audio through playInfoTab instead.
											playInfoTab ();
							}
					}
				}
			}
			
			// Two Touch Pinching
			if(Input.touchCount == 2 && touch.fingerId == Input.GetTouch(0).fingerId)
			{
				
				// The fingerId test on the enclosing check makes this run once per frame, for the
				// first touch only, not once per finger. The info panel is never scaled.
				if (Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved 
				&& pickedObject != null && pickedObject.collider != infoContainer.collider)
				{
					// Clean up for scaling
					ScalingState = true;
					
					
					targetArrowMat.mainTexture = targetArrowHighlighted;
					
					{

		            	// Get Distance Vectors between touches
        		    	Vector2 currTouchDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
            			// oldTouchDist uses the positions one frame earlier, so a positive diff
            			// means the fingers moved apart.
            			Vector2 oldTouchDist = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition -
					  	  (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
			
						// Convert to difference vector
			    		float diff = currTouchDist.magnitude - oldTouchDist.magnitude;
			
						// Finger speeds in pixels per second, compared with minPinchSpeed so that
						// a slow drift does not scale.
						float t1delta =  Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
						float t2delta = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;
						
						// Apply general clamping to bound scale to a min - max
            			if (diff + varianceInDistances < 5f && t1delta > minPinchSpeed && t2delta > minPinchSpeed)
            			{
							
							// Worked step: scaleFactor 1 and speed 5 give Clamp(-4, 0.1, 10) =
							// 0.1, so the scale drops to 0.9; the bounds below then hold it
							// between 0.7 and 4.
							scaleFactor -= Mathf.Clamp(scaleFactor - 1 * speed, 0.1f, 10f);
							
							if (scaleFactor > 4f) {
							scaleFactor = 4f;
							}
							
							if(scaleFactor < 0.7f) {
							scaleFactor = 0.7f;	
							}
							
							// All three containers get the same scale, whichever one was picked.
							mainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							villainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							gfContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
            			}
		
						
						// The threshold is 5 minus varianceInDistances, so with the default of 5 a
						// diff above 0 scales up, below 0 scales down, and 0 leaves the scale.
						if (diff + varianceInDistances > 5f && t1delta > minPinchSpeed && t2delta > minPinchSpeed)
            			{
							
							// Mirror of the shrink step: from 1 the scale grows to 1.1. The two
							// branches need opposite signs of diff + varianceInDistances - 5, so
							// at most one runs per frame, and exactly 5 changes nothing.
							scaleFactor += Mathf.Clamp(scaleFactor - 1 * speed, 0.1f, 10f);
							
							if (scaleFactor > 4f) {
							scaleFactor = 4f;
							}
							
							if(scaleFactor < 0.7f) {
							scaleFactor = 0.7f;	
							}
							
							mainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							villainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							gfContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
            			}
		      		}
				}
			}
			
			
			
			/* Two Touch Swipe Plays Here*/
				if(Input.touchCount == 2)
				{
					// A two-finger swipe rotates only when the touch began on empty space; with a
					// picked object the same gesture goes to pinching instead.
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						if(pickedObject == null)
						{
							// Get Delta Position of touches
							targetArrowMat.mainTexture = targetArrowHighlighted;
							
						
							if(Input.GetTouch(0).deltaPosition.x >= 0)
							{
								// Clamp limits each frame's turn to 0..3 degrees, sized by the swipe.
								rotateFactor -= Mathf.Clamp(Input.GetTouch(0).deltaPosition.x * 1f, 0f, 3f);
								// Writing the absolute angle, rather than adding to the current
								// rotation, keeps the containers and the arrow at the same yaw. A
								// 10 pixel rightward step lowers rotateFactor by 3.
								mainContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
								villainContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
								gfContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
								
								targetArrow.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
							}
							
							else if(Input.GetTouch(0).deltaPosition.x < 0)
							{
								
								// Leftward steps raise the yaw by the same 0 to 3 degree amount.
								rotateFactor += Mathf.Clamp(-Input.GetTouch(0).deltaPosition.x * 1f, 0f, 3f);
								mainContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
								villainContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
								gfContainer.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
							
								targetArrow.transform.rotation = Quaternion.Euler(0f, rotateFactor, 0f);
							}
						}	
					}
				}
			
			
			// Things that touch the main are here
			
			if(Input.GetTouch(0).tapCount == 1  && Input.touchCount == 1 && pickedObject != null
				&& pickedObject.collider != infoContainer.collider && touchTreePhase == false)
			{
				// Runs in any phase of a single one-tap touch, including the frame it began.
				// touchTreePhase lets it start at most one tree until the touch ends.
				if(colliderChecker(mainAvatarColliders) 
				|| colliderChecker(villainAvatarColliders)
				|| colliderChecker(gfAvatarColliders))
				{
				
				// Each container state is checked on its own, so the tapped collider is looked up
				// in every active container's array.
				if(vbe.getMainContainerState())
				{
					
					// Main colliders 0 to 4 map to the same tree index.
					if(pickedObject.collider == mainAvatarColliders[0].collider)
					{
						
						playMainTree(0);
					}
					
					else if(pickedObject.collider == mainAvatarColliders[1].collider)
					{
						playMainTree(1);
					}
					
					else if(pickedObject.collider == mainAvatarColliders[2].collider)
					{
						playMainTree(2);
					}
					
					else if(pickedObject.collider == mainAvatarColliders[3].collider)
					{
						playMainTree(3);
					}
					
					else if(pickedObject.collider == mainAvatarColliders[4].collider)
					{
						playMainTree(4);
					}				
				}
				
				if(vbe.getVillainContainerState())
				{
					
					// Villain colliders map in order to tree indices 0, 2, 4, 5, 6 and 7, skipping
					// 1 and 3.
					if (pickedObject.collider == villainAvatarColliders[0].collider)
					{
						playVillainTree(0);

					}
					else if (pickedObject.collider == villainAvatarColliders[1].collider)
					{
						playVillainTree(2);
					}
					else if (pickedObject.collider == villainAvatarColliders[2].collider)
					{
						playVillainTree(4);
					}
					else if (pickedObject.collider == villainAvatarColliders[3].collider)
					{
						playVillainTree(5);
					}
					else if (pickedObject.collider == villainAvatarColliders[4].collider)
					{
						playVillainTree(6);
					}
					else if (pickedObject.collider == villainAvatarColliders[5].collider)
					{
						playVillainTree(7);
					}
				}
				
				if(vbe.getGFContainerState())
				{
						// Gf colliders map in order to tree indices 0, 1, 3, 4, 5 and 6, skipping
						// 2.
						if (pickedObject.collider == gfAvatarColliders[0].collider)
					{
						playGFTree(0);

					}
					else if (pickedObject.collider == gfAvatarColliders[1].collider)
					{
						playGFTree(1);
					}
					else if (pickedObject.collider == gfAvatarColliders[2].collider)
					{
						playGFTree(3);
					}
					else if (pickedObject.collider == gfAvatarColliders[3].collider)
					{
						playGFTree(4);
					}
					else if (pickedObject.collider == gfAvatarColliders[4].collider)
					{
						playGFTree(5);
					}
					else if (pickedObject.collider == gfAvatarColliders[5].collider)
					{
						playGFTree(6);
					}
				}
				}
			
			}
			
			// When touches are up start when touch is released
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				// Any touch ending clears the pick and every latch, even if another finger is
				// still down, and puts both textures back to their originals.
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
	
	
	// Play Trees here, for when the touch have touched the proper avatars
	
	public void playMainTree(int index)
		{

			// The index is written into vbe first, so the getters below and the distanceController
			// calls all see the new main character alongside the unchanged villain and gf indices.
			// Audio stops before ShowInformation and playBios start the new content, and
			// touchTreePhase then blocks another tree until the touch ends.
			vbe.setCurrentIndex(index);
			
			
			vbe.characterSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndex());
			vbe.playClick();
			
			distanceController.audioStop();
			
			distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			
			touchTreePhase = true;
		}
		
		public void playVillainTree(int index)
		{

			// Same sequence as playMainTree, but the villain index changes and the villain
			// switcher is told to show it.
			vbe.setCurrentIndexVillain(index);
			
			
			vbe.villainSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndexVillain());
			vbe.playClick();
			
			distanceController.audioStop();
			
			distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			
			touchTreePhase = true;
		}
		
		public void playGFTree(int index)
		{

			// Same sequence again, for the gf index and its switcher.
			vbe.setCurrentIndexGF(index);
			
			
			vbe.gfSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndexGF());
			vbe.playClick();
			
			distanceController.audioStop();
			
			distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(),
			distanceController.getDistanceInt(), false);
			
			touchTreePhase = true;
		}
		
		
		// Link Event from VBE that points to information container switch state
		public void setInfoTabBool(bool tabState)
		{
			// Lets other code set the toggle, which decides whether the next playInfoTab call
			// starts or stops audio.
			infoTabBool = tabState;
		}
		
		public void playInfoTab()
		{
			
			// When the toggle is off, info audio starts with the three current indices and the
			// distance, passing the still-false flag, and then the flag turns on. When it is on,
			// audio stops and the flag turns off.
			if (infoTabBool == false)
			{
				
			   	distanceController.playActuallInfo(
                                    vbe.getCurrentIndex(),
                                    vbe.getCurrentIndexVillain(),
                                    vbe.getCurrentIndexGF(),
                                    distanceController.getDistanceInt (),
                                    infoTabBool);
				infoTabBool = true;
			}
			
			else
			{
				
				distanceController.audioStop();
				infoTabBool = false;
			}
			
		}
		
		public bool colliderChecker(Collider[] colliders)
		{
			foreach (Collider collider in colliders)
			{
			
				
			// pickedObject must be non-null here, and the only caller checks that first.
			// colliderCheckerState accumulates across calls and frames, so the result is true if
			// any collider in this array, or in an array checked earlier, has matched since the
			// last touch end.
			collidersTempState = (pickedObject.collider == collider.collider) ? true : false;
			colliderCheckerState = colliderCheckerState || collidersTempState;			
			
			}
			
			return colliderCheckerState;
		}
		
		public bool getScalingState()
		{
			return ScalingState;
		}
		
}
