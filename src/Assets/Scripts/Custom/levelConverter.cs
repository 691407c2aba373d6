using UnityEngine;
using System;

	
/// <summary>
/// Batch-processes Arcade levels 1 to 84 when Backspace is pressed. For each level, a timed state
/// machine loads the level from Arcade/N.plist into the gameplay object, waits 0.6 s, and then
/// points O_Level at Arcade/New/N and calls O_Level.S_Level. It then waits 0.3 s, deletes the
/// level, waits 0.2 s, and moves on to the next number. levelBeh holds the step, and 0 means idle.
/// Pressing Backspace again restarts from level 1.
/// </summary>
public class levelConverter : MonoBehaviour
{
	private float time1;
	private int levelBeh,currentLevel;
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Backspace))
		{O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
			print("Convert started!");
			O_Gameplay.gameMode = "Arcade";
			currentLevel	= 1;
			// Starting at step 10 makes the next ConvertBeh call begin loading level 1 in this
			// same frame.
			levelBeh		= 10;
		}
		
        ConvertBeh();
	}
	
	private void ConvertBeh()
	{
		switch(levelBeh)
		{
		case 10:
			C_Level();
			time1	= Time.time;
			levelBeh	= 11;
			break;
		case 11:
			if(Time.time-time1>0.6f)
			{
				levelBeh	= 20;
			}
			break;
		case 20:
			S_Level();
			time1	= Time.time;
			levelBeh	= 21;
			break;
		case 21:
			if(Time.time-time1>0.3f)
			{
				levelBeh	= 100;
			}
			break;
		case 100:
			D_Level();
			time1	= Time.time;
			levelBeh	= 121;
			break;
		case 121:
			if(Time.time-time1>0.2f)
			{
				levelBeh	= 200;
			}
			break;
		case 200:
			currentLevel++;
			levelBeh	= 10;
			// After level 84 finishes, levelBeh returns to 0, which matches no case, so the
			// converter idles.
			if(currentLevel>84) levelBeh = 0;
			break;
		}
	}
	
	private void C_Level()
	{
		O_Menu.gameplay.SetActiveRecursively(true);
		// important!
		O_Gameplay.currentLevel = this.currentLevel;
        // Instantiate runs Awake on the new object's scripts immediately, so currentLevel is set
        // before this call for them to read.
        GameObject l = (GameObject)Instantiate(res.level);
        // important!
		O_Gameplay.currentLevel = currentLevel;
		// This is the source path for the level being loaded; S_Level later replaces it with the
		// Arcade/New path.
		O_Level.pathToLevelFile = O_Menu.pathApplicationData+"/Load/Levels/Arcade/"+currentLevel+".plist";
        l.name = "Level";
        O_Gameplay.level = l;
        l.transform.parent = O_Menu.gameplay.transform;
		O_Menu.gameplay.SetActiveRecursively(true);
		print("O_Gameplay.currentLevel "+O_Gameplay.currentLevel);
	}
	
	private void S_Level()
	{
		O_Level.levelName = "Arcade/New/"+currentLevel;
        O_Level.pathToLevelFile = O_Menu.pathApplicationData + "/Load/Levels/"+O_Level.levelName+".plist";
        O_Level.S_Level();
	}
	
	private void D_Level()
	{
		Delete.Level();
	}
	
	void Start ()
	{
		
	}
}
