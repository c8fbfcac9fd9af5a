/*
 * Starts loading the scene named by Scene_Name in the background and, every frame, shows one of
 * eleven loading images picked by progress in steps of one tenth.
 */
using UnityEngine;

public class LoadingAWScript : MonoBehaviour {

	public GUITexture LoadingTexture;
	/// <summary>
	/// Needs at least eleven entries: index 0 is shown before progress rises above zero, and
	/// indexes 1 to 10 each cover one tenth of progress.
	/// </summary>
	public Texture[] LoadingTextures;
	public string Scene_Name;
	
	private AsyncOperation loadscene;
	private float StreamProgress;
	
	void Start () {
		LoadingTexture.texture = LoadingTextures[0];
		
		loadscene = Application.LoadLevelAsync(Scene_Name);
	}
	
	void Update () {
		
		StreamProgress = loadscene.progress;
		
		// Example: progress 0.35 fails the first four tests and falls in (0.3, 0.4], so
		// LoadingTextures[4] is shown; a value above 1.0 matches no band and leaves the texture
		// unchanged.
		if(StreamProgress <= 0.0f){LoadingTexture.texture = LoadingTextures[0];} else
		if(StreamProgress > 0.0f && StreamProgress <= 0.1f){LoadingTexture.texture = LoadingTextures[1];} else
		if(StreamProgress > 0.1f && StreamProgress <= 0.2f){LoadingTexture.texture = LoadingTextures[2];} else
		if(StreamProgress > 0.2f && StreamProgress <= 0.3f){LoadingTexture.texture = LoadingTextures[3];} else
		if(StreamProgress > 0.3f && StreamProgress <= 0.4f){LoadingTexture.texture = LoadingTextures[4];} else
		if(StreamProgress > 0.4f && StreamProgress <= 0.5f){LoadingTexture.texture = LoadingTextures[5];} else
		if(StreamProgress > 0.5f && StreamProgress <= 0.6f){LoadingTexture.texture = LoadingTextures[6];} else
		if(StreamProgress > 0.6f && StreamProgress <= 0.7f){LoadingTexture.texture = LoadingTextures[7];} else
		if(StreamProgress > 0.7f && StreamProgress <= 0.8f){LoadingTexture.texture = LoadingTextures[8];} else
		if(StreamProgress > 0.8f && StreamProgress <= 0.9f){LoadingTexture.texture = LoadingTextures[9];} else
		if(StreamProgress > 0.9f && StreamProgress <= 1.0f){LoadingTexture.texture = LoadingTextures[10];}
		
	}
	
}
