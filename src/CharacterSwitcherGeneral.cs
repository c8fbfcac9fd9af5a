using UnityEngine;

/// <summary>
/// This module would asssign what Character Main Player to show,
/// Calculates the next or the previous Character
/// </summary>
public class CharacterSwitcherGeneral : MonoBehaviour {

	// Main Characters Array
	public GameObject[] mainCharacterArray = null; 
	
	// Main Character Handler
	public GameObject mainCharacterHandler;
	public GameObject targetArrow;
	public GameObject infoContainer; // Container for information panel
	
	// Variables
	private int randomNum;
	
	// Default Position Variables
	Vector3 mainPos = new Vector3();
	Vector3 mainScale = new Vector3();
	Quaternion mainRot = new Quaternion();
	
	// Info Container Position
	Vector3 infoPos = new Vector3();
	
	void Start () {
		// Print
		Debug.Log ("Loaded Main Characters " + mainCharacterArray.Length + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		
		// Save default settings at Start
		saveEveryone(mainCharacterHandler);
	}

	void Update () {}
	
	/// <summary>
	/// The argument is overwritten at once, so the value passed in is never used.
	/// </summary>
	public int getRandomMainCharacter(int randomNum)
	{
		// Different between 0 and last index of the array
		randomNum = Random.Range(0, mainCharacterArray.Length);
		Debug.Log("Random number is " + randomNum);
		
		if (mainCharacterArray.Length > 0)
		{
			hideEveryone(mainCharacterArray);
			// The Main Character from the array
			mainCharacterArray[randomNum].SetActive(true);
			Debug.Log("Showing " + mainCharacterArray[randomNum].name + "!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		
		return randomNum;
	}

	/// <summary>
	/// All characters are hidden before one is shown, so exactly one stays active. nextIndex must
	/// be in range.
	/// </summary>
	public void getNextCharacter(int nextIndex)
	{
		// Hide Everyone 
		hideEveryone(mainCharacterArray);
		
		// Next Index, show it
		mainCharacterArray[nextIndex].SetActive(true);
	}
	
	public GameObject getCurrentCharacter(int currentIndex)
	{
		return mainCharacterArray[currentIndex];
	}
	
	/// <summary>
	/// This handle switching Character for the Tree display ONLY
	/// </summary>
	/// <returns>Nothing</returns>
	public void getCurrentCharacterForTree(int currentIndex)
	{
		hideEveryone(mainCharacterArray);
		mainCharacterArray[currentIndex].SetActive(true);
	}
	
	/// <summary>
	/// This function sets the transform to default position
	/// </summary>
	/// <returns>Nothing</returns>
	public void getInitialTransforms(int currentIndex)
	{
		// Current Main Character 
		mainCharacterHandler.transform.position = mainPos; 
		mainCharacterHandler.transform.localScale = mainScale;
		mainCharacterHandler.transform.rotation = mainRot;
		// The arrow gets the handler's saved rotation, not a rotation of its own.
		targetArrow.transform.rotation = mainRot;
		infoContainer.transform.position = infoPos;
	}
	
	/// <summary>
	/// Hides every character in the given array
	/// </summary>
	/// <returns>Nothing. Set all characters as inactive objects</returns>
	public void hideEveryone(GameObject[] arr)
	{
		foreach(GameObject someone in arr)
		{
			// A null entry in the array would throw here and leave the remaining characters
			// visible.
			someone.SetActive(false);
		}
	}

	/// <summary>
	/// This function saves everyone original transform position, scale, and rotation
	/// </summary>
	/// <returns>Nothing</returns>
	public void saveEveryone(GameObject obj)
	{
		// This runs once at Start, so these values are the scene's starting layout, and later
		// moves are undone by getInitialTransforms.
		mainPos = obj.gameObject.transform.position;
		mainScale = obj.gameObject.transform.localScale;
		mainRot = obj.gameObject.transform.rotation;
		infoPos = infoContainer.transform.position;
	}
}
