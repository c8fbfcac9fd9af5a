/*
 * Keeps a set of interchangeable gf character objects under one handler and shows one at a time;
 * each showing method hides all of them first. Start snapshots the handler's position, scale and
 * rotation and the info container's position. getInitialTransforms later writes that snapshot
 * back, so the handler and panel can be returned to their starting layout.
 */
using UnityEngine;

public class GFSwitcherGeneral : MonoBehaviour {

	#region Variable Declearing
	public GameObject[] GFCharacterArray;
	public GameObject GFCharacterHandler;
	public GameObject targetArrow;
	public GameObject infoContainer;
	
	private int randomNum;
	
	private Vector3 mainPos = new Vector3();
	private Vector3 mainScale = new Vector3();
	private Quaternion mainRot = new Quaternion();
	
	private Vector3 infoPos = new Vector3();
	
	#endregion
	
	#region Main function 
	void Start () {
		
		Debug.Log("Loaded Villain Characters "+GFCharacterArray.Length+"!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		// Taking the snapshot in Start records the layout as the scene starts, before other code
		// moves the handler.
		saveEveryone(GFCharacterHandler);
	}
	
	void Update () {
		
	}
	#endregion 
	#region Public functions
	
	/// <summary>
	/// The argument is overwritten. Random.Range with ints excludes the maximum, so the result is
	/// 0..Length-1. With an empty array it returns 0 and activates nothing. Other characters are
	/// hidden first.
	/// </summary>
	public int getRandomGFCharacter(int randomNum){
		randomNum = Random.Range(0, GFCharacterArray.Length);
		Debug.Log("Random number is "+randomNum);
		
		if(GFCharacterArray.Length > 0){
			hideEveryone(GFCharacterArray);
			GFCharacterArray[randomNum].SetActive(true);
			Debug.Log("Showing "+GFCharacterArray[randomNum].name+"!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		return randomNum;
	}
	
	/// <summary>
	/// nextIndex must lie within GFCharacterArray. Otherwise the array access throws after every
	/// character has already been hidden.
	/// </summary>
	public void getNextCharacter(int nextIndex){
		
		hideEveryone(GFCharacterArray);
		
		GFCharacterArray[nextIndex].SetActive(true);
		
		
	}
	
	/// <summary>
	/// Returns the object without changing which character is shown.
	/// </summary>
	public GameObject getCurrentCharacter(int currentIndex){
		
		return GFCharacterArray[currentIndex];
		
	}
	
	/// <summary>
	/// Does the same as getNextCharacter: hides all, then activates the given index.
	/// </summary>
	public void getCurrentCharacterForTree(int currentIndex){
		
		hideEveryone(GFCharacterArray);
	
		
		GFCharacterArray[currentIndex].SetActive(true);

	}
	
	/// <summary>
	/// Restores the snapshot from saveEveryone, and the arrow takes the handler's saved rotation.
	/// Start must have run first; before that the fields hold zero vectors and an all-zero
	/// quaternion.
	/// </summary>
	public void getInitialTransforms(int currentIndex){
		GFCharacterHandler.transform.position = mainPos;
		GFCharacterHandler.transform.localScale = mainScale;
		GFCharacterHandler.transform.rotation = mainRot;
		
		targetArrow.transform.rotation = mainRot;
		
		infoContainer.transform.position = infoPos;
	}
	
	public void hideEveryone(GameObject[] arr){
		foreach(GameObject item in arr){
			item.SetActive(false);
		}
	}
	
	public void saveEveryone(GameObject obj){
		mainPos = obj.gameObject.transform.position;
		mainScale = obj.gameObject.transform.localScale;
		mainRot = obj.gameObject.transform.rotation;
		infoPos = infoContainer.transform.position;
	}
	
	#endregion
}
