/*
 * Turns touch input into moving, spinning and scaling three character containers, and into
 * selecting characters and toggling info playback. Each frame Update walks every touch. A raycast
 * when a touch begins sets pickedObject, and the later branches choose an action from it: drag a
 * container, double-tap the info panel, pinch with two fingers, rotate when nothing was hit, or
 * tap an avatar collider. Avatar taps go through the three play methods, which write the new index
 * into vbe before distanceController reads it back. The latch fields and the pick reset only when
 * a touch ends or is cancelled.
 */
using UnityEngine;

public class ScreenDragBehaviourGeneral : MonoBehaviour {

	public DistanceControllerScriptGeneral distanceController;
	public VirtualButtonEventHandlerGeneral vbe;
	public GameObject mainContainer, villainContainer, gfContainer, infoContainer;
	public GameObject targetArrow;
	public Material targetArrowMat;
	public Texture targetArrowOriginal, targetArrowHighlighted;
	//Highlighted and original textures for info tab border material
	public Material InfoBorderMat;
	public Texture InfoBorderOriginal, InfoBorderHighlighted;

	/// <summary>
	/// Assigned only when a touch begins; null means the touch started on empty space, which routes
	/// a one-finger drag to rotation instead of moving an object.
	/// </summary>
	private Transform pickedObject = null;
	public bool infoTabBool;
	/// <summary>
	/// colliderCheckerState builds up in colliderChecker and is cleared when the touch ends.
	/// </summary>
	public bool colliderCheckerState, collidersTempState;
	/// <summary>
	/// Set by the three play methods so a held tap selects an avatar once rather than every frame.
	/// </summary>
	public bool touchTreePhase;
	/// <summary>
	/// Latch so the double-tap action runs once per stationary hold.
	/// </summary>
	public bool doubleTouchSwitch;
	//main trees collider array
	public Collider[] mainAvatarColliders;
	//villain trees collider array
	public Collider[] villainAvatarColliders;
	//gf trees collider array
	public Collider[] gfAvatarColliders;

	/// <summary>
	/// Raycast range in world units for picking at touch start.
	/// </summary>
	private float maxPickingDistance = 7500f;
	/// <summary>
	/// scaleFactor is kept between 0.7 and 4 by the pinch code; rotateFactor is an accumulated yaw
	/// in degrees, applied as an absolute rotation.
	/// </summary>
	private float scaleFactor = 1f;
	private float rotateFactor = 1f;
	public int speed = 5;
	public float minPinchSpeed = 5;
	public float varianceInDistances = 5;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach(Touch touch in Input.touches) 
		{
			Debug.Log("Touching at: " + touch.position);

			Ray ray = Camera.main.ScreenPointToRay(touch.position);

			if(touch.phase == TouchPhase.Began)
			{
				Debug.Log("Touch phase began at: " + touch.position);
				RaycastHit hit = new RaycastHit();

				// Any collider can be picked; the branches below act only when it matches a known
				// container or avatar collider.
				if (Physics.Raycast(ray, out hit, maxPickingDistance)) 
				{
					pickedObject = hit.transform;
				}
				else
				{
					pickedObject = null;
				}
			}

			// Tap count is read from the first touch, not the current one, and the drag only
			// applies when the pick is one of the four containers.
			if(Input.GetTouch(0).tapCount == 1 && Input.touchCount == 1 && touch.phase == TouchPhase.Moved && pickedObject != null && (pickedObject.collider == mainContainer.collider || pickedObject.collider == villainContainer.collider || pickedObject.collider == gfContainer.collider || pickedObject.collider == infoContainer.collider))
			{
				Debug.Log("Touch phase Moved");

				if (pickedObject != null) {
					Vector2 pixelDisplacement = touch.deltaPosition;
					float centerToEdgeX = 0.5f * Screen.width;
					float centerToEdgeY = 0.5f * Screen.height;

					// The pixel delta becomes a fraction of half the screen, for example 50 px on
					// a 1000 px wide screen gives 0.1.
					float relativeDisplacementX = pixelDisplacement.x / centerToEdgeX;
					float relativeDisplacementY = pixelDisplacement.y / centerToEdgeY;

					Vector3 direction = pickedObject.transform.position - Camera.main.transform.position;
					float clipPlaneDistance = direction.magnitude * 4;
					float fov_rad = Camera.main.fieldOfView * Mathf.Deg2Rad;
					// Half-height of a plane at four times the object distance; at distance 100
					// and a 60 degree field of view this is 400 * tan 30 ≈ 231, so the 0.1 above
					// moves about 23 units. Both axes use this vertical half-height.
					float clipPlaneHalfHeight = clipPlaneDistance * Mathf.Tan(fov_rad / 2);


					Vector3 move = new Vector3 (clipPlaneHalfHeight * relativeDisplacementX, clipPlaneHalfHeight * relativeDisplacementY, 0);
					// Rotates the screen-space offset into world space along the camera's axes.
					Vector3 direMove = Camera.main.transform.TransformDirection (move);
					pickedObject.position += direMove;

					// Flattening y keeps a dragged container on the ground plane; the info
					// container is then pinned at height 750, which overrides the flattening when
					// it is the one being dragged.
					pickedObject.position = new Vector3 (pickedObject.position.x, 0, pickedObject.position.z);
					infoContainer.transform.position = new Vector3 (infoContainer.transform.position.x, 750, infoContainer.transform.position.z);

					if (pickedObject.collider == infoContainer.collider) 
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
			//What to do when tapCount is 2 and Touch Count is 1
			else if(Input.touchCount == 1 && Input.GetTouch(0).tapCount == 2 && Input.GetTouch(0).phase == TouchPhase.Stationary && doubleTouchSwitch == false)
			{
				// Set before acting so the branch is skipped on later frames of the same hold.
				doubleTouchSwitch = true;
				if(pickedObject != null && pickedObject.collider != infoContainer.collider)
				{
					audio.PlayOneShot(vbe.clickHit, 0.3F);
				}

				if(pickedObject != null && pickedObject.collider == infoContainer.collider)
				{
					//If infotabbool is not active
					if (infoTabBool != true)
					{
						// Passes infoTabBool while it is still false, then flips it; the second
						// double tap stops the audio instead.
						distanceController.playActuallInfo(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), infoTabBool);
						infoTabBool = true;
					}
					else
					{
						infoTabBool = false;
						distanceController.audioStop();
					}
				}
			}
			else if(Input.touchCount == 2 && touch.fingerId == Input.GetTouch(0).fingerId)
			{
				// The fingerId check makes the pinch run once per frame, not once for each of the
				// two touches.
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(1).phase == TouchPhase.Moved)
					{
						if(pickedObject != null && pickedObject.collider != infoContainer.collider)
						{
							targetArrowMat.mainTexture = targetArrowHighlighted;
							Vector2 firstDistance = Input.GetTouch(0).position - Input.GetTouch(1).position;
							//previous distance :/
							Vector2 prevDist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);

							//difference
							float diff = firstDistance.magnitude - prevDist.magnitude;

							//velocity against normalized delta
							float velocity1 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
							float velocity2 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;

							// The threshold uses diff + varianceInDistances, so with the default
							// of 5 the spread must shrink by at least 4 pixels to count as
							// pinching in, and grow by at least 4 to count as zooming out.
							if((diff + varianceInDistances) <= 1f && velocity1 > minPinchSpeed && velocity2 > minPinchSpeed)
							{
								// With speed 5 and scaleFactor at most 4, scaleFactor minus 5 is
								// at most -1, so the clamp yields 0.1; for example 1.0 becomes 0.9
								// per qualifying frame.
								scaleFactor -= Mathf.Clamp(scaleFactor - 1 * speed, 0.100f, 1);

								if(scaleFactor > 4)
								{
									scaleFactor = 4;
								}
								if(scaleFactor < 0.7f)
								{
									scaleFactor = 0.7f;
								}

								// One shared scale is applied to all three containers whatever was
								// picked; the info container is not scaled.
								mainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
								villainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
								gfContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							}

							if((diff - varianceInDistances) >= -1f && velocity1 > minPinchSpeed && velocity2 > minPinchSpeed)
							{
								// Same 0.1 step upward under the default speed, capped at 4 below.
								scaleFactor += Mathf.Clamp(scaleFactor - 1 * speed, 0.100f, 1);

								if(scaleFactor > 4)
								{
									scaleFactor = 4;
								}
								if(scaleFactor < 0.7f)
								{
									scaleFactor = 0.7f;
								}

								mainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
								villainContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
								gfContainer.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
							}
						}
					}
				}
			}//End of touch count 2

			// A separate if from the chain above, so it is evaluated every frame. It fires only
			// for one-finger drags that began on empty space.
			if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && pickedObject == null)
			{
				targetArrowMat.mainTexture = targetArrowHighlighted;
				
				if(Input.GetTouch(0).deltaPosition.x >= 0)
				{
					// The step follows the finger distance, clamped to 0 through 7 degrees.
					rotateFactor -= Mathf.Clamp(Input.GetTouch(0).deltaPosition.x * 1, 0f, 7f);
					// Dragging right lowers the yaw and dragging left raises it; the arrow is
					// turned with the containers so it stays aligned.
					mainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					villainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					gfContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					targetArrow.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
				}
				else if(Input.GetTouch(0).deltaPosition.x < 0)
				{
					rotateFactor += Mathf.Clamp(-Input.GetTouch(0).deltaPosition.x * 1, 0f, 7f);
					mainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					villainContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					gfContainer.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
					targetArrow.transform.rotation = Quaternion.Euler(0, rotateFactor, 0);
				}
			}
			else if(Input.GetTouch(0).tapCount == 1 && Input.touchCount == 1 && pickedObject != null && pickedObject.collider != infoContainer.collider && touchTreePhase == false)
			{
				// Short-circuit evaluation plus the accumulating state means that once any call
				// has matched, later calls in the same touch also return true.
				if(colliderChecker(mainAvatarColliders) || colliderChecker(villainAvatarColliders) || colliderChecker(gfAvatarColliders))
				{
					// Each group is checked only while vbe reports its container active. The
					// comparisons index up to 4 for main and 5 for villain and gf, so those arrays
					// need that many entries.
					if(vbe.getMainContainerState())
					{
						//Main Container Loop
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

					//Villain container check
					if(vbe.getVillainContainerState())
					{
						if(pickedObject.collider == villainAvatarColliders[0].collider)
						{
							playVillainTree(0);
						}
						else if(pickedObject.collider == villainAvatarColliders[1].collider)
						{
							playVillainTree(1);
						}
						else if(pickedObject.collider == villainAvatarColliders[2].collider)
						{
							playVillainTree(2);
						}
						else if(pickedObject.collider == villainAvatarColliders[3].collider)
						{
							playVillainTree(3);
						}
						else if(pickedObject.collider == villainAvatarColliders[4].collider)
						{
							playVillainTree(4);
						}
						else if(pickedObject.collider == villainAvatarColliders[5].collider)
						{
							playVillainTree(5);
						}
					}

					//GF container check
					if(vbe.getGFContainerState())
					{
						if(pickedObject.collider == gfAvatarColliders[0].collider)
						{
							playGFTree(0);
						}
						else if(pickedObject.collider == gfAvatarColliders[1].collider)
						{
							playGFTree(1);
						}
						else if(pickedObject.collider == gfAvatarColliders[2].collider)
						{
							playGFTree(2);
						}
						else if(pickedObject.collider == gfAvatarColliders[3].collider)
						{
							playGFTree(3);
						}
						else if(pickedObject.collider == gfAvatarColliders[4].collider)
						{
							playGFTree(4);
						}
						else if(pickedObject.collider == gfAvatarColliders[5].collider)
						{
							playGFTree(5);
						}
					}
				}
			}

			// Ending or cancelling any touch clears the pick and the tap latches and restores both
			// textures, so the next touch starts fresh.
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				Debug.Log("Touch phase Ended");
				// Clearing touchTreePhase re-enables avatar selection and clearing
				// colliderCheckerState stops a past match from carrying into the next touch.
				pickedObject = null;
				touchTreePhase = false;
				colliderCheckerState = false;
				doubleTouchSwitch = false;
				targetArrowMat.mainTexture = targetArrowOriginal;
				InfoBorderMat.mainTexture = InfoBorderOriginal;
			}
		}
	}

	public void playMainTree(int index)
	{
		// The index is set first so every later getCurrentIndex call, including the info and bio
		// calls, sees the new selection.
		vbe.setCurrentIndex(index);
		vbe.characterSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndex());
		vbe.playClick();
		// Audio is stopped before new information and bios start so two clips do not overlap.
		distanceController.audioStop();
		distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		// Set last; blocks the selection branch until the touch ends.
		touchTreePhase = true;
	}

	public void playVillainTree(int index)
	{
		// Same sequence as playMainTree, but it updates the villain index and switcher.
		vbe.setCurrentIndexVillain(index);
		vbe.villainSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndexVillain());
		vbe.playClick();
		distanceController.audioStop();
		distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		touchTreePhase = true;
	}

	public void playGFTree(int index)
	{
		// Same sequence as playMainTree, but it updates the gf index and switcher.
		vbe.setCurrentIndexGF(index);
		vbe.gfSwitcherCTRL.getCurrentCharacterForTree(vbe.getCurrentIndexGF());
		vbe.playClick();
		distanceController.audioStop();
		distanceController.ShowInformation(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		distanceController.playBios(vbe.getCurrentIndex(), vbe.getCurrentIndexVillain(), vbe.getCurrentIndexGF(), distanceController.getDistanceInt(), false);
		touchTreePhase = true;
	}

	public void setInfoTabBool(bool tabState)
	{
		// Lets other components reset the toggle so the next info double tap starts playback
		// again.
		infoTabBool = tabState;
	}

	//colliderChecker method that takes in a collider array and checks if the picked object is that collider
	//then return that bool value to check if the tap was on an avatar
	public bool colliderChecker(Collider[] colliders)
	{
		// Visits every collider with no early exit and ORs into the shared state. For example,
		// with state false and array [A, B] with B picked, the result is false after A and true
		// after B. pickedObject must be non-null, which the caller checks.
		foreach(Collider c in colliders)
		{
			collidersTempState = (pickedObject.collider == c.collider) ? true : false;
			colliderCheckerState = colliderCheckerState || collidersTempState;
		}
		return colliderCheckerState;
	}
}
