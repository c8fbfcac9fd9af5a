/*
 * Shows the family-tree panel that matches whichever container mgb reports as active. It also
 * keeps that panel's texture in step with the current character index. Start hides all three
 * panels and sets each material from mgb's current indices. Every index must lie within its
 * texture array.
 */
using UnityEngine;

public class Metaio_TreeSwitcherBehaviour : MonoBehaviour {

	public MetaioGUIButtons mgb;
	public GameObject MainTreeContainer, VillainTreeContainer, GFTreeContainer;
	public Material mainTreeMat, villainTreeMat, gfTreeMat;
	public Texture[] mainTree, villainTree, gfTree;

	// Use this for initialization
	void Start () {
		MainTreeContainer.SetActive (false);
		VillainTreeContainer.SetActive (false);
		GFTreeContainer.SetActive (false);
		mainTreeMat.mainTexture = mainTree [mgb.getCurrentIndex ()];
		villainTreeMat.mainTexture = villainTree [mgb.getCurrentIndexVillain ()];
		gfTreeMat.mainTexture = gfTree [mgb.getCurrentIndexGF ()];
	}
	
	// Update is called once per frame
	void Update () {
		// The three checks run in order each frame. If more than one state is true, the last true
		// check, GF, decides which panel stays visible. A texture is refreshed only for a
		// container whose state is true.
		if(mgb.getMainContainerState()){
			MainTreeContainer.SetActive(true);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(false);
			mainTreeMat.mainTexture = mainTree[mgb.getCurrentIndex()];
		}

		if(mgb.getVillainContainerState()){
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(true);
			GFTreeContainer.SetActive(false);
			villainTreeMat.mainTexture = villainTree[mgb.getCurrentIndexVillain()];
		}

		if(mgb.getGFContainerState()){
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(true);
			gfTreeMat.mainTexture = gfTree[mgb.getCurrentIndexGF()];
		}
	}
}
