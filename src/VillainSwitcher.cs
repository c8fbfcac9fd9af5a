/*
 * Shows villain characters from villainCharacterArray by index, activating index 1 together with 2
 * and 3 together with 4 in each show method. Start records the handler's position, scale and
 * rotation and the info panel's position. getInitialTransforms writes those back later, so it
 * relies on Start having run first.
 */
using UnityEngine;

public class VillainSwitcher : MonoBehaviour
{
	
	public GameObject[] villainCharacterArray;
	public GameObject villainCharacterHandler;
	public GameObject targetArrow;
	public GameObject infoContainer;
	
	private int randomNum;
	
	private Vector3 mainPos = new Vector3();
	private Vector3 mainScale = new Vector3();
	private Quaternion mainRot = new Quaternion();
	private Vector3 infoPos = new Vector3();
	
	void Start()
	{
		saveEveryone(villainCharacterHandler);
	}
	
	void Update()
	{
		
	}
	
	public int getRandomVillainCharacter(int randomNum)
	{
		
		// Randomly Return Index
		
		randomNum = Random.Range(0, villainCharacterArray.Length);
		
		// Random.Range with ints excludes its upper bound, so the pick runs from 0 to Length - 1.
		// On an empty array it returns 0 and this guard skips the show. Picking 3 needs at least
		// five entries for its partner.
		if(villainCharacterArray.Length > 0)
		{
			// Hiding every entry first leaves only the picked villain, or its pair, visible.
			hideEveryone(villainCharacterArray);
			villainCharacterArray[randomNum].SetActive(true);
			
			if (randomNum == 1 || randomNum == 3)
			{
				villainCharacterArray[randomNum + 1].SetActive(true);
			}
			
			if (randomNum == 2 || randomNum == 4)
			{
				villainCharacterArray[randomNum - 1].SetActive(true);
			}
		
		}
		
		return randomNum;
		
	}
	
	// Return The Next Character  when captured
	public void getNextCharacter(int nextIndex)
	{
		hideEveryone(villainCharacterArray);
		
		villainCharacterArray[nextIndex].SetActive(true);
		
		
		if (nextIndex == 1 || nextIndex == 3)
		{
			villainCharacterArray[nextIndex + 1].SetActive(true);
		}
		
		if (nextIndex == 2 || nextIndex == 4)
		{
			villainCharacterArray[nextIndex - 1].SetActive(true);
		}
		
	}
	
	//  Use this only is you get Current values
	public GameObject getCurrentCharacter(int currentIndex)
	{
		return villainCharacterArray[currentIndex];
	}
	
	// Use For TreeBehaviour Image Placement
	public void getCurrentCharacterForTree(int currentIndex)
	{
		hideEveryone(villainCharacterArray);
		villainCharacterArray[currentIndex].SetActive(true);
		
		if (currentIndex == 1 || currentIndex == 3)
		{
			villainCharacterArray[currentIndex + 1].SetActive(true);
		}
		
		if (currentIndex == 2 || currentIndex == 4)
		{
			villainCharacterArray[currentIndex - 1].SetActive(true);
		}
	}
	
	
	
	
	public void getInitialTransforms(int currentIndex)
	{
		villainCharacterHandler.transform.position = mainPos;
		villainCharacterHandler.transform.localScale = mainScale;
		villainCharacterHandler.transform.rotation = mainRot;
		// The arrow takes the handler's saved rotation, which resets it to the handler's starting
		// yaw.
		targetArrow.transform.rotation = mainRot;
		
		infoContainer.transform.position = infoPos;
	}
	
	// Hide objects in specific arrays
	public void hideEveryone(GameObject[] arr)
	{
		foreach(GameObject go in arr)
		{
			
			// Every entry must be non-null, because each one is deactivated directly.
			go.SetActive(false);
			
		}
	}
	
	/// <summary>
	/// Vector3 and Quaternion are structs, so the saved values are copies, and later moves of obj
	/// or infoContainer do not change them.
	/// </summary>
	public void saveEveryone(GameObject obj)
	{
		mainPos = obj.gameObject.transform.position;
		mainScale = obj.gameObject.transform.localScale;
		mainRot = obj.gameObject.transform.rotation;
		
		infoPos = infoContainer.transform.position;
		
	}
}
