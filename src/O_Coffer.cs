/*
 * Shows or hides the artefact children art2–art12 according to Player.storyPersLock. FindArtefacts
 * must fill artef before U_M_Coffer reads it, and Update and Start do nothing.
 */
using UnityEngine;

public class O_Coffer : MonoBehaviour
{
	public GameObject[] artef = new GameObject[14];	

	void Update ()
	{
	}	
	
	private void U_M_Coffer()
	{
		//Ostrov 15
		float count;
		// Index 1 is skipped, since FindArtefacts fills only 2–12.
		for (count = 2; count <= 12; ++count)
		{
			if(Player.storyPersLock[(int)count] == 1)
			{			
				artef[(int)count].renderer.enabled = true;				
			}
			else
			{				
				artef[(int)count].renderer.enabled = false;
			}					
		}
	}
	
	void FindArtefacts()
	{			
		#region AdvStrip
					
		float count;
		
		//Ostrov 15		
		for (count = 2; count <= 12; ++count)
		{			
			artef[(int)count] = gameObject.transform.Find("art"+(int)count).gameObject;
		}				
		
		#endregion
	}	
	
	void Start ()
	{
	}	
}
