/*
 * Shows one character of GFCharacterArray at a time by hiding all entries and activating the
 * chosen one. Entries 1 and 2 form a pair that is always shown together. The handler's transform
 * is captured at Start so getInitialTransforms can put it back.
 */
using UnityEngine;

public class GFSwitcher : MonoBehaviour {
	
	public GameObject[] GFCharacterArray;
	public GameObject GFCharacterHandler;
	public GameObject targetArrow;
	public GameObject infoContainer;
	
	/// <summary>
	/// Snapshot of GFCharacterHandler taken by saveEveryone at Start and reapplied by
	/// getInitialTransforms.
	/// </summary>
	Vector3 mainPos = new Vector3();
	Vector3 mainScale = new Vector3();
	Quaternion mainRot = new Quaternion();
	
	Vector3 infoPos = new Vector3();
	
	private int randomNum;
	
	
	
	// Use this for initialization
	void Start () {
		saveEveryone(GFCharacterHandler);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The argument is overwritten, so only the random draw matters. Random.Range with ints
	/// excludes the upper bound, giving 0..Length-1; with an empty array it returns 0 and nothing
	/// is shown.
	/// </summary>
	public int getRandomGFCharacter(int randomNum){
		
		randomNum = Random.Range(0,GFCharacterArray.Length);
		
		if(GFCharacterArray.Length > 0){
			hideEveryone(GFCharacterArray);
			GFCharacterArray[randomNum].SetActive(true);
			
			// Choosing 1 also shows 2, and choosing 2 also shows 1, so the array needs at least
			// three entries when index 1 is drawn.
			if(randomNum == 1){
				GFCharacterArray[randomNum + 1].SetActive(true);
			}
			if(randomNum == 2){
				GFCharacterArray[randomNum - 1].SetActive(true);
			}
		}
		return randomNum;
	}
	
	public void getNextCharacter(int nextIndex){
		hideEveryone(GFCharacterArray);
			GFCharacterArray[nextIndex].SetActive(true); 
			
			if(nextIndex == 1){
				GFCharacterArray[nextIndex + 1].SetActive(true);
			}
			if(nextIndex == 2){
				GFCharacterArray[nextIndex - 1].SetActive(true);
			}
	}
	
	public GameObject getCurrentCharacter(int currentIndex){
		 return GFCharacterArray[currentIndex];
	}
	
	public void getCurrentCharacterForTree(int currentIndex){
		
		hideEveryone(GFCharacterArray);
				GFCharacterArray[currentIndex].SetActive(true);
			
				if(currentIndex == 1){
					GFCharacterArray[currentIndex + 1].SetActive(true);
				}
				if(currentIndex == 2){
					GFCharacterArray[currentIndex - 1].SetActive(true);
				}
	}
	
	/// <summary>
	/// Restores the handler's position, scale and rotation saved at Start; targetArrow receives the
	/// handler's saved rotation, and the info panel gets back its saved position.
	/// </summary>
	public void getInitialTransforms(int currentIndex){
		
		GFCharacterHandler.transform.position = mainPos;
		GFCharacterHandler.transform.localScale = mainScale;
		GFCharacterHandler.transform.rotation = mainRot;
		
		targetArrow.transform.rotation = mainRot;
		infoContainer.transform.position = infoPos;
		
	}
	
	public void hideEveryone(GameObject[] arr){
		
		foreach (GameObject someone in arr){
			someone.SetActive(false);
		}
	}
	
	public void saveEveryone(GameObject obj){
		
		mainPos = obj.gameObject.transform.position;
		mainScale = obj.gameObject.transform.localScale;
		mainRot = obj.gameObject.transform.rotation;
		
		infoPos = infoContainer.transform.position;
		
		
	}
}
