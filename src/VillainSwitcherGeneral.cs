using UnityEngine;

/// <summary>
/// Keeps the villain characters so only one is active at a time, and stores the handler's first
/// transform for reset.
/// </summary>
public class VillainSwitcherGeneral : MonoBehaviour {
	
	public GameObject[] villainCharacterArray;
	public GameObject villainCharacterHandler;
	public GameObject targetArrow;
	public GameObject infoContainer;
	
	int randomNum;
	Vector3 mainPos = new Vector3();
	Vector3 mainScale = new Vector3();
	Quaternion mainRot = new Quaternion();
	Vector3 infoPos = new Vector3();
	
	// Use this for initialization
	void Start () {

		Debug.Log("Loaded Villain Characters " + villainCharacterArray.Length + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		
		//This will initially load all the objects and save the initial transforms
		saveEveryone(villainCharacterHandler);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public int getRandomVillainCharacter(int randomNum)
	{
		// The parameter is overwritten, so its value is never used; Random.Range with int bounds
		// leaves out the upper bound, so the result is a valid index unless the array is empty.
		randomNum = Random.Range(0, villainCharacterArray.Length);
		
		Debug.Log("Random number is " + randomNum);
		
		// Skips activation for an empty array, but the returned 0 is then not a valid index.
		if(villainCharacterArray.Length > 0)
		{
			hideEveryone(villainCharacterArray);
			villainCharacterArray[randomNum].SetActive(true);
			Debug.Log("Showing " + villainCharacterArray[randomNum].name + "!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		
		return randomNum;
	}
	
	public void getNextCharacter(int nextIndex)
	{
		//Hide the current character first
		hideEveryone(villainCharacterArray);
		//Then display the next character
		villainCharacterArray[nextIndex].SetActive(true);
		
	}
	
	public GameObject getCurrentCharacter(int currentIndex)
	{
		return villainCharacterArray[currentIndex];
	}
	
	//A little modified version of the getCurrentCharacter method
	//To ensure that other villain characters are disabled during appplication runtime when you choose another character from trees
	public void getCurrentCharacterForTree(int currentIndex)
	{
		hideEveryone(villainCharacterArray);
		villainCharacterArray[currentIndex].SetActive(true);
	}
	
	//Used to ensure that positions and rotations are only saved once at the start
	//This way, we wouldn't have to worry about constant repositioning and duplication in case user drag rotates, zoom in and out and move the character around
	public void getInitialTransforms(int currentIndex)
	{
		villainCharacterHandler.transform.position = mainPos;
		villainCharacterHandler.transform.localScale = mainScale;
		// The arrow takes the handler's saved rotation so both start out aligned again.
		villainCharacterHandler.transform.rotation = mainRot;
		//Target arrow rotation
		targetArrow.transform.rotation = mainRot;
		
		//Info container position
		infoContainer.transform.position = infoPos;
	}
	
	public void hideEveryone(GameObject[] arr)
	{
		foreach(GameObject someone in arr)
		{
			someone.SetActive(false);
		}
	}
	
	//Used to save the original transforms of the character at the first run of the app
	//Will be used for reset as well
	public void saveEveryone(GameObject obj)
	{
		mainPos = obj.gameObject.transform.position;
		mainScale = obj.gameObject.transform.localScale;
		mainRot = obj.gameObject.transform.rotation;
		
		//Info container position
		infoPos = infoContainer.transform.position;
	}
}
