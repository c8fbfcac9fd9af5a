/*
 * Shows one of three tree panels and sets its texture from the current character index in vbe.
 * Start hides all three panels and preloads each material. Every frame, Update activates the panel
 * of each container whose state is true and hides the other two, so if several states are true the
 * gf check, which runs last, decides what stays visible.
 */
using UnityEngine;

public class TreeSwitcherBehaviour : MonoBehaviour
{
	
	public VirtualButtonEventHandler vbe;
	
	public GameObject MainTreeContainer;
	public GameObject VillainTreeContainer;
	public GameObject GFTreeContainer;
	
	public Material mainTreeMat;
	public Texture[] mainTree;
	
	public Material villainTreeMat;
	public Texture[] villainTree;
	
	public Material gfTreeMat;
	public Texture[] gfTree;
	
	void Start()
	{
		MainTreeContainer.SetActive(false);
		VillainTreeContainer.SetActive(false);
		GFTreeContainer.SetActive(false);
		
		// Each index must lie within its texture array, or the lookup throws.
		mainTreeMat.mainTexture = mainTree[vbe.getCurrentIndex()];
		villainTreeMat.mainTexture = villainTree[vbe.getCurrentIndexVillain()];
		gfTreeMat.mainTexture = gfTree[vbe.getCurrentIndexGF()];
	}
	
	void Update()
	{
		if(vbe.getMainContainerState())
		{
			MainTreeContainer.SetActive(true);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(false);
	
			mainTreeMat.mainTexture = mainTree[vbe.getCurrentIndex()];
		}
		
		if(vbe.getVillainContainerState())
		{
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(true);
			GFTreeContainer.SetActive(false);
			
			villainTreeMat.mainTexture = villainTree[vbe.getCurrentIndexVillain()];
		}
		
		if(vbe.getGFContainerState())
		{
			MainTreeContainer.SetActive(false);
			VillainTreeContainer.SetActive(false);
			GFTreeContainer.SetActive(true);
			
			gfTreeMat.mainTexture = gfTree[vbe.getCurrentIndexGF()];
		}
	}
	
}
