/*
 * Moves a custom cursor object to follow the mouse and finds what lies under it with a line cast,
 * keeping the result in static fields. Each Update calls MoveCursor first. Then, except on
 * platform 5, it reapplies cursor visibility when the setting changes and steps the cursor's
 * sprite animation, and finally it records clicks. wasClick and globalClickedObject stay set for
 * 0.2 s after a click. Start must run before any Update, since it fills the static transform and
 * body references that MoveCursor and SetCursors use.
 */
using UnityEngine;

public class O_Cursor : MonoBehaviour
{	
	public string whichCursor;
	public string whichCursorOLD;
	
	public string nameC;
	
	public static float globalClickedObjectTime;	
	public static float wasClickTime;
	
	public static Transform cursorTransform;
	
	public Texture2D cursorDefaultTex;
	
	public static GameObject cursor;
	
	public static GameObject body;
	
	public static GameObject globalPicketObject;
    public static GameObject globalPicketObjectOLD;
	
	public static GameObject globalClickedObject;
	
	#region AdvStrip
	public static bool wasClick; 
	#endregion

	void Update ()
	{		
		MoveCursor();
		switch(O_Menu.ourPlatform)
		{
			case 5:				
					break;
			default:				
					// whichCursor is always "Default" here, so after the first frame only a change
					// of O_Menu.customCursor triggers SetCursors.
					whichCursor = "Default";				
					if(whichCursor != whichCursorOLD || O_Menu.customCursor != O_Menu.customCursorOLD)
					{			
						whichCursorOLD = whichCursor;
						O_Menu.customCursorOLD = O_Menu.customCursor;			
						SetCursors(whichCursor);			
					}
					CursorTexAnim(whichCursor);
				break;
		}

		if(Time.time - wasClickTime > 0.2f)
		{						
			wasClick = false;
		} 
		
		if(Time.time - globalClickedObjectTime > 0.2f)
		{						
			globalClickedObject = null;
		}

		if(Input.GetMouseButtonDown(0))		
		{										
			wasClick = true;			
			wasClickTime = Time.time;
			// Copied even when nothing is under the cursor, but the 0.2 s timer only restarts when
			// something is.
			globalClickedObject = globalPicketObject;
			if(globalPicketObject != null)
			{
				globalClickedObjectTime = Time.time;
				// Objects tagged fieldObject get no click sound, and MoveCursor gives them no
				// hover sound either.
				if(globalPicketObject.tag != "fieldObject")
				{
					#region AdvStrip
					if(O_Intro1.introHave)
					{
						O_Intro1.soundSource.PlayOneShot(O_Intro1.menu_MC);
					}
					else
					{
						O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);
					}
					#endregion
				}				
			}						
		}				
	}
	
	void SetCursors(string whichCursor)
	{
		switch(O_Menu.ourPlatform)
		{
			case 5:
				body.renderer.enabled = false;
				Screen.showCursor = false;
                // On platform 5 the custom cursor is always hidden; the system cursor shows only
                // when O_Menu.ourPlatformD differs from 5.
                if(O_Menu.ourPlatformD != 5)
                    Screen.showCursor = true;
				break;
			default:
				Screen.showCursor = !O_Menu.customCursor;
				body.renderer.enabled = O_Menu.customCursor;
				break;
		}		
	}
	
	void SetCursorsOLD(string whichCursor)
	{
		switch(O_Menu.ourPlatform)
		{
			case 5:
				body.renderer.enabled = false;
				Screen.showCursor = false;
				break;
			default:
				#region AdvStrip
				if(O_Intro1.introHave)
				{
					Screen.showCursor = !O_Intro1.customCursor;
					body.renderer.enabled = O_Intro1.customCursor;
				}
				else
				{
					Screen.showCursor = !O_Menu.customCursor;
					body.renderer.enabled = O_Menu.customCursor;
				}
				#endregion

				break;
		}		
	}

	void MoveCursor()
	{		
		var mousePosition = new Vector3();
		RaycastHit hit;
		float w = Screen.width;
        float h = Screen.height;
        // X is negated, so the result is mirrored. Example at 1920x1080: ratio ≈ 6.83; mouse x 960
        // gives 2·6.83 + (−1920/960)·6.83 = 0, mouse x 0 gives +6.83, and mouse x 1920 gives
        // −6.83.
        mousePosition.x = -Input.mousePosition.x;
        mousePosition.y = Input.mousePosition.y;
		
        float d = 3.84f; // height camera
		
		float ratio = w / h * d;
        float x = 2.0F * ratio + ((mousePosition.x - w / 2.0F) / (w / 2.0F)) * ratio;        
        // Y spans ±3.84: −3.84 at the bottom edge, 0 at the centre and +3.84 at the top edge.
        float y = ((mousePosition.y - h /  2.0F) / (h / 2.0F)) * d;
        
        cursorTransform.localPosition = new Vector3(x, y , 1.0f);
        
        var curPos = cursorTransform.position;
        // The line runs 20 units toward −z from the cursor's world position, and the first
        // collider hit becomes globalPicketObject.
        var curPosD = new Vector3( cursorTransform.position.x,  cursorTransform.position.y, cursorTransform.position.z - 20);
        
        globalPicketObject = null;
        
        var isObjectPicked = Physics.Linecast(curPos, curPosD ,out hit);
        
        if (isObjectPicked)
        {                   
            globalPicketObject = hit.collider.gameObject;
        }
        
        	
        // The hover sound plays only when the picked object changes, not on every frame spent over
        // it.
        if(globalPicketObject != globalPicketObjectOLD)
		{			
			globalPicketObjectOLD = globalPicketObject;
			if(globalPicketObject != null && !O_Menu.findMenuObClonesVar && globalPicketObject.tag != "fieldObject")
			{				
				#region AdvStrip
				if(O_Intro1.introHave)
				{
					O_Intro1.soundSource.PlayOneShot(O_Intro1.menu_MM);
				}
				else
				{
					O_Audio.soundSource.PlayOneShot(O_Audio.menu_MM);
				}
				#endregion
			}
		}
	}
	
	void CursorTexAnim(string whichCursor)
	{
		GameObject child = cursorTransform.Find("Cursor").gameObject;                                                            
		// sharedMaterial is edited, so every renderer using that material shows the same texture
		// and frame.
		child.renderer.sharedMaterial.mainTexture = cursorDefaultTex;                         
		child.transform.localEulerAngles = new Vector3( 0, 0, 0 );
			
        var columnCount = 16f;                                                  
        var rowCount = 1f;
        var frameCount = 18f;
                                        
        // Sixteen frames in one row are played at 18 frames a second, so the cycle repeats about
        // every 0.89 s. Example: Time.time 1.0 gives frame 18 mod 16 = 2, offset x 0.125, y 0.
        var frameIndex = Mathf.Floor(Time.time * frameCount);                  
        frameIndex %= columnCount * rowCount;                   
        var size = new Vector2 (1f / columnCount, 1f / rowCount );             
        var columnIndex = Mathf.Floor(frameIndex % columnCount);
        var rowIndex = Mathf.Floor(frameIndex / columnCount);
        var offset = new Vector2(columnIndex * size.x, 1.0f - size.y - rowIndex * size.y);
                
        child.renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
        child.renderer.sharedMaterial.SetTextureScale("_MainTex", size); 		
	}
	
	void Start ()
	{
		// The statics point at the most recently started cursor.
		cursor = gameObject;        
        cursorTransform = cursor.transform;
        body = cursorTransform.Find("Cursor").gameObject;
		
		cursorDefaultTex = Resources.Load("Menu/Cursor/Cursor_Default") as Texture2D;
		
		SetCursors(whichCursor);
	}
}
