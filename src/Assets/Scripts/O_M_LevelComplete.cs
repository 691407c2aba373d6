/*
 * Shows a level-complete animation and, once it stops while menu level 94 is active and no other
 * menu has been requested, opens the level-result menu.
 */
using UnityEngine;

public class O_M_LevelComplete : MonoBehaviour
{
	public static GameObject body;
	public static bool otherMenuInvite;
	public static float timeCr;
	public static bool tr1;
	
	public static bool trophyHave;
	
	void Update()
	{
		if(!body.animation.isPlaying && !otherMenuInvite && O_Menu.menuLevel == 94) 
		{
			O_M_LevelResult.U_M_LevelResult();
			UMenu.MenuOb(null, O_Menu.M_LevelResult, "Down", 92);
		}
	}

	/// <summary>
	/// Conditions are checked in order, and only the first match sets tr1 and trophyHave, which
	/// makes the method return false; for example Adventure level 16. With no match it returns
	/// true.
	/// </summary>
	private bool CheckTrophy()
	{
		bool ret = false;
		
		if(!tr1 && O_Gameplay.gameMode == "Adventure" && O_Gameplay.currentLevel == 16 )
		{
			tr1 = true;
			trophyHave = true; 
		}
		if(!tr1 && O_Gameplay.gameMode == "Arcade" && O_Gameplay.currentLevel == 1 )
		{	
			tr1 = true;
			trophyHave = true;
		}
		if(!tr1 && O_Gameplay.accuracyAmateurTrophy7 == 0 )
		{	
			tr1 = true;
			trophyHave = true;
		}
		if(!tr1 && O_M_Console.scaleTimeBar > 0.6f )
		{	
			tr1 = true;
			trophyHave = true;
		}
		if(!tr1)
		{
			ret = true;
		}
		if(tr1 && !trophyHave)
		{
			ret = true;
		}
		return ret;	
	}
	
	private void ApplyTrophy()
	{
		trophyHave = false;
	}
	
	/// <summary>
	/// Starts the animation and resets the flags, so Update opens the results once the animation
	/// ends.
	/// </summary>
	public static void U_M_LevelCompleted() 
	{
		O_Audio.soundSource.PlayOneShot(O_Audio.MENU_OV);
		timeCr = Time.time;
		body.animation.Play();
		otherMenuInvite = false;
		trophyHave = false;
		
		tr1 = false;
		
	}
	
	void Start()
	{
		tr1 = false;
		body = gameObject.transform.Find("M_LevelComplete").gameObject;
		body.animation["idle"].speed = 0.5f;
	}
}
