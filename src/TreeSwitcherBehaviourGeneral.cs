using UnityEngine;

/// <summary>
/// Shows only the tree whose state vbe reports and sets that tree's texture from the current index
/// each frame.
/// </summary>
public class TreeSwitcherBehaviourGeneral : MonoBehaviour {

	public VirtualButtonEventHandlerGeneral vbe;

	public GameObject MainTreeContainer;
	public GameObject VillainTreeContainer;
	public GameObject GFTreeContainer;

	public Material mainTreeMat;
	public Texture[] mainTree;

	public Material villainTreeMat;
	public Texture[] villainTree;

	public Material gfTreeMat;
	public Texture[] gfTree;

	// Use this for initialization
	void Start () 
	{
		MainTreeContainer.SetActive(false);
		VillainTreeContainer.SetActive(false);
		GFTreeContainer.SetActive(false);

		// Each texture array needs an entry for every index vbe can report, or this lookup throws.
		mainTreeMat.mainTexture = mainTree[vbe.getCurrentIndex()];
		villainTreeMat.mainTexture = villainTree[vbe.getCurrentIndexVillain()];
		gfTreeMat.mainTexture = gfTree[vbe.getCurrentIndexGF()];
	}

	// Update is called once per frame
	void Update () 
	{

		if(vbe.getMainContainerState())
		{
			MainTreeContainer.SetActive(true);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(false);

			//Change the texture for the tree mat
			mainTreeMat.mainTexture = mainTree[vbe.getCurrentIndex()];

		}

		if(vbe.getVillainContainerState())
		{
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(true);
			GFTreeContainer.SetActive(false);

			//Change the texture for the tree mat
			villainTreeMat.mainTexture = villainTree[vbe.getCurrentIndexVillain()];

		}

		// The checks run in order, so if several states are true the later one decides which
		// container stays active.
		if(vbe.getGFContainerState())
		{
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(true);

			//Change the texture for the tree mat
			gfTreeMat.mainTexture = gfTree[vbe.getCurrentIndexGF()];

		}
	}
}
