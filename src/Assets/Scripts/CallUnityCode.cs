/*
 * Handles a wallpaper save result: an empty with_error shows tip 0 and resets scaleWallButtonD,
 * any other value shows tip 32, and both paths hide the indicator and clear isLock.
 */
using UnityEngine;

public class CallUnityCode : MonoBehaviour {

	public void _LoadWallPaperComplete(string with_error){
		if(with_error == string.Empty){
			Debug.Log("// Unity // Complete save!");
			O_M_Achievements.C_Tips(0);
			O_M_Achievements.scaleWallButtonD = 0;		
		}		
		else{
			Debug.Log("// Unity // Error Save!");
			O_M_Achievements.C_Tips(32);
		}	
		CallNativeCode.HideIndicatorView ();
		O_M_Achievements.isLock = false;
	}
}
