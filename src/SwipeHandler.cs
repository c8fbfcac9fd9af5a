using UnityEngine;

public class SwipeHandler : MonoBehaviour {
	
	//get directional swipe delegate
	public VirtualButtonEventHandler vbe;
	public ScreenDragBehaviour screenDrag;
	
	//Original determiner
	public float minSwipeDistY = 0.0f;
	public float minSwipeDistX = 0.0f;
	private Vector2 startPos;
	

	
	private bool scaleStateTemp;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// This runs only while more than one finger is down, and it reads the first touch.
		if(Input.touchCount > 1){
			
			
			Touch touch = Input.touches[0];
			
			switch (touch.phase) {
			
			case TouchPhase.Began:
				
				//when finger is placed/pressed on screen
				startPos = touch.position;
				
				break;
				
			case TouchPhase.Ended:
				
				scaleStateTemp = screenDrag.getScalingState();
				
				//do this only if scaling is not in progress
				if(!scaleStateTemp){
				
					float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					if (swipeDistHorizontal > minSwipeDistX){
						// The sign of the x change alone sets the direction, so right moves to the
						// next character and left to the previous one.
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
						if (swipeValue > 0){
							//right swipe
							vbe.simulateNextVirtualButton();
							Debug.Log("SWIPE RIGHT!!!!");
						}
						else if (swipeValue < 0){
							//left swipe
							vbe.simulatePreviousVirtualButton();
							Debug.Log("SWIPE LEFT!!!!");
						}
					}
				}
				
				break;
			}
		
		}
	}
	}
