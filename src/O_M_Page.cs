/*
 * Shows a page object with an idle animation while a native busy indicator is up, then removes
 * itself. Start shows the indicator, hides the Box children and stops the idle clip. Update waits
 * the delay plus 0.2 seconds and for O_Menu.back, then waits until that object's BGa component
 * reports enabledd; it then plays idle, hides the indicator, and two seconds later destroys the
 * page texture and this object.
 */
using UnityEngine;

//======================================================================
// Class:       O_M_Page
//======================================================================
public class O_M_Page : MonoBehaviour 
{
    public float timeCreated;

    public GameObject body;
    public GameObject page;
    public AnimationClip clip;

    private int    levelBeh;
    public static bool startAnim;
    public static bool animWasStart;
    public static bool have;
    private float  timeDelay;
    private BGa        script;
    //==================================================================
    void Update()
    {     
        switch(levelBeh)
        {
            case 0:
                // timeDelay is 0 unless SetDelay sets it, so the default wait is 0.2 seconds after
                // Start.
                if(Time.time - timeCreated > (timeDelay + 0.2f) && O_Menu.back != null) 
                {  
                    script = O_Menu.back.GetComponent("BGa") as BGa;
                    print("O_Menu.back.name " + O_Menu.back.name);
                    levelBeh = 10;
                }
            break;
            case 10:
                if(script.enabledd) {
                    body.animation.Play("idle");
                
                    CallNativeCode.HideIndicatorView();
                    levelBeh = 100; 
                    timeCreated = Time.time;
                }
            break;
            case 100:
                // timeCreated was restamped in state 10, so these 2 seconds count from when idle
                // began.
                if(Time.time - timeCreated > 2) {
                    Destroy(page.renderer.material.mainTexture);
                    Destroy(gameObject);
                }
            break;
        }
        return;
    }

    //==================================================================
    private void SetDelay(float dell)
    {
        timeDelay = dell;
    }

    //==================================================================
    // Start()
    //==================================================================
    private void Start()
    {
        CallNativeCode.ShowIndicatorView();        
        timeCreated  = Time.time;
        page         = gameObject.transform.Find("M_Page/Page").gameObject;
        Boxes(gameObject);

        body = gameObject.transform.Find("M_Page").gameObject;
        body.animation["idle"].speed = 0.9f;
        body.animation.Stop("idle");
    }
    //==================================================================
    public static void Boxes(GameObject obj)
    {
        GameObject go;
        // Walks every descendant depth-first: any whose name begins with Box, compared ordinally,
        // has its renderer turned off, and the recursion continues into its children either way.
        foreach (Transform tr in obj.transform)
        {
            go = tr.gameObject;
            if(go.name.StartsWith("Box", System.StringComparison.Ordinal))    {
                go.renderer.enabled = false;
            }
            Boxes(go); // Recursion
        }    
    }
}
