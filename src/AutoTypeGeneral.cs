using UnityEngine;
using System.Collections;

/// <summary>
/// This module would type in literal character-by-character of the 
/// Biography of the Main Characters
/// </summary>
public class AutoTypeGeneral : MonoBehaviour
{
	public TextAsset[] BioMain;
	public TextAsset[] BioVillain;
	public TextAsset[] BioGF;
	
	public TextMesh infoText;
	/// <summary>
	/// Start uses this as the index into BioMain, so it must be within that array's bounds.
	/// </summary>
	public int i;
	
	// How long until text starts to type
	public float letterPause = 0.2f;
	
	// Sound when typing
	public AudioClip TypeSound;
	
	// Bio Text
	private string BioText;
	
	void Start () {
		BioText = BioMain[i].text;
		StartCoroutine(TypeText(BioText));
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Adds one letter, with its sound, every letterPause seconds.
	/// </summary>
	IEnumerator TypeText(string textString) {
		
		foreach (char letter in textString.ToCharArray()) {
			infoText.text += letter;
			// play audio when texting is typing
			if (TypeSound) 
				audio.PlayOneShot (TypeSound);
			yield return new WaitForSeconds(letterPause);
		}
	}
}
