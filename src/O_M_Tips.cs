/*
 * Shows one numbered tutorial tip. Start reads the tip number and uses a per-tip table to place
 * the panel and its arrow, fills in the text, and begins loading a character image and a picture
 * image from files. Update then runs a small state machine held in the static levelBeh: wait for
 * the images (animated tips use a shared material and skip the picture), grow in, wait for a
 * click, shrink out, then free materials, maybe open a follow-up tip and destroy itself. While the
 * tip exists, gameplay time stays frozen, and FX animates the panel, the arrow and, for some tips,
 * sprite frames each frame.
 */
using System.Collections;
using UnityEngine;

public class O_M_Tips : MonoBehaviour
{
    public GameObject[] princess = new GameObject[6];
    /// <summary>
    /// Tip number. It selects the text key, the layout case in Start, the picture file name, the
    /// frame range in FX and the follow-up tip in C_Other.
    /// </summary>
    public int tip;
    /// <summary>
    /// Full size the tip grows to. It also scales the step passed to CurveValue3 in both the grow
    /// and the shrink phase.
    /// </summary>
    public float maxScale;
    /// <summary>
    /// Local position of the whole tip. The switch in Start overwrites it for many tips; others
    /// keep the value set on the component, for example tip 3, which places the arrow but not the
    /// panel.
    /// </summary>
    public float globalX;
    public float globalY;
    /// <summary>
    /// Current uniform scale of the tip, starting at 0 in Start.
    /// </summary>
    float scale;
    /// <summary>
    /// Target scale for the grow phase, set to maxScale in Start.
    /// </summary>
    float scaleD;
    /// <summary>
    /// Time of the last sprite-frame step in FX.
    /// </summary>
    float cadrTime;
    /// <summary>
    /// Frame counter that cycles through 0 to 31.
    /// </summary>
    float cadr;
    /// <summary>
    /// First frame of this tip's block in the shared sheet; it is set only for animated tips.
    /// </summary>
    float cadrOffset;
    /// <summary>
    /// State step, shared by all instances because it is static, and reset to 0 in Start: 0 waits
    /// for images, 10 grows, 20 waits for a click, 99 shrinks, 100 cleans up and destroys.
    /// </summary>
    public static int levelBeh = 0;
    GameObject textOb;
    GameObject arrowParent;
    GameObject arrowChild;
    GameObject plane;
    GameObject pers;
    /// <summary>
    /// True when the picture comes from a loaded file on mat1. Start sets it false for tips that
    /// draw animated frames from res.bonuses, so state 0 then doesn't wait on tex1.
    /// </summary>
    bool removeTex;
    /// <summary>
    /// Set by LoadPlaneTexture once the file arrives; state 0 polls it.
    /// </summary>
    public Texture tex1;
    /// <summary>
    /// Set by LoadPersTexture once the file arrives; state 0 can't advance until it is non-null.
    /// </summary>
    public Texture texPers;
    /// <summary>
    /// Created in Start and owned by this tip; state 100 destroys it together with its texture.
    /// </summary>
    public Material mat1;
    public Material matPers;
    
    void Update()
    {
        // Set on every frame so the freeze holds for as long as the tip exists; state 100 clears
        // it on the frame the tip is destroyed.
        O_Gameplay.timeFreeze = true;
        FX();
        switch (levelBeh)
        {
            case 0:
                // Waits for the character image, plus either the picture or an animated tip.
                // Example for tip 10: removeTex is false, so only texPers is needed.
                if (texPers != null)
                {
                    if (tex1 != null || removeTex == false)
                    {
                        levelBeh = 10;
                    }
                }
                break;
            case 10:
                // Grows toward maxScale, and moves to the click wait only once CurveValue3 returns
                // exactly maxScale.
                scale = Utilites.CurveValue3(scale, scaleD, 2.3f * maxScale);
                transform.localScale = new Vector3(scale, scale, scale);
                if (scale == maxScale)
                {
                    levelBeh = 20;
                }
                break;
            case 20:
                if (O_Cursor.wasClick)
                {
                    levelBeh = 99;
                }
                break;

            case 99:
                // Shrinks to 0.01 instead of 0, and the next state starts once that exact value is
                // reached.
                scale = Utilites.CurveValue3(scale, 0.01f, 2.6f * maxScale);
                transform.localScale = new Vector3(scale, scale, scale);
                if (scale == 0.01f)
                {
                    levelBeh = 100;
                }
                break;
                
            case 100:
                // Clears the menu's tip flag, then, at menu level 100, opens the next tip of a
                // sequence before this one goes.
                O_Menu.tipsHave = false;
                if (O_Menu.menuLevel == 100)
                {
                    C_Other();
                }
                O_Gameplay.timeFreeze = false;
                // Frees only the two materials Start created, with their textures; res.bonuses,
                // which animated tips use as a shared material, is left alone.
                D_MatAndTex(matPers);
                D_MatAndTex(mat1);
            Destroy(gameObject);

                break;
        }
    }
    /// <summary>
    /// Destroys the material's main texture and then the material, because each is a separate Unity
    /// object.
    /// </summary>
    void D_MatAndTex(Material mater)
    {
        if (mater.mainTexture != null)
        {
            Destroy(mater.mainTexture);
        }
        if (mater != null)
        {
            Destroy(mater);
        }
    }
    /// <summary>
    /// Runs on every frame from Update. It rocks the picture plane by up to 4 degrees about z,
    /// slides the arrow child up to 0.08 units along x, and steps sprite frames for animated tips.
    /// </summary>
    void FX()
    {
        float sin = Mathf.Cos(Time.time * 2.5f);
        plane.transform.localEulerAngles = new Vector3(0, 0, sin * 4);

        sin = Mathf.Cos(Time.time * 12);
        arrowChild.transform.localPosition = new Vector3(sin * 0.08f, 0, 0);
        // These tip numbers are exactly the ones Start gives res.bonuses and a cadrOffset.
        switch (tip)
        {
            case 10:
            case 12:
            case 20:
            case 28:
            case 37:
            case 47:
            case 57:
                // Steps at most one frame per 0.04 s. cadr cycles 1 to 31 and then 0, covering a
                // block of 32 frames. Example for tip 10 with cadrOffset 192: cadr 0 draws frame
                // 193 and cadr 31 draws frame 224.
                if (Time.time - cadrTime > 0.04f)
                {
                    cadrTime = Time.time;
                    cadr++;
                    if (cadr > 31)
                    {
                        cadr = 0;
                    }
                    Utilites.SetTextureCadr(plane, (int)cadr + 1 + (int)cadrOffset, true);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Chooses the character image by episode: episodes 1 to 11 use their own number and any other
    /// episode uses 12, so episode 7 loads Pers7.png from the app data folder. When the load ends,
    /// the texture goes onto matPers and into texPers, which releases state 0.
    /// </summary>
    IEnumerator LoadPersTexture()
    {
        int tipPers = 12;

        switch (BG.episode)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
                tipPers = BG.episode;
                break;
            default:
                tipPers = 12;
                break;
        }
        string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/Tips/Pers" + tipPers + ".png";
        WWW www = new WWW(url);
        // Resumes on a later frame, once the load has finished.
        yield return www;
        matPers.mainTexture = www.texture;
        www.Dispose();
        texPers = matPers.mainTexture;
    }
    /// <summary>
    /// Loads the picture named after the tip number (tip 4 loads Tips4.png) into mat1, then
    /// publishes it through tex1, the other image state 0 waits for.
    /// </summary>
    IEnumerator LoadPlaneTexture(string texName)
    {
        string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/Tips/Tips" + tip + ".png";
        WWW www = new WWW(url);
        yield return www;
        mat1.mainTexture = www.texture;
        www.Dispose();
        tex1 = mat1.mainTexture;
    }
    /// <summary>
    /// Chooses the follow-up tip: 1, 2 and 3 form a chain ending at 4, 5 leads to 6, and 8 leads to
    /// 9. Any other tip ends without a successor.
    /// </summary>
    void C_Other()
    {
        switch (tip)
        {
            case 5:
                Create.Tips(6);
                break;
            case 1:
                Create.Tips(2);
                break;
            case 2:
                Create.Tips(3);
                break;
            case 3:
                Create.Tips(4);
                break;
            case 8:
                Create.Tips(9);
                break;
        }
    }
    void Start()
    {
        O_Audio.SoundBonusSc();
        // Default is a tip that shows a loaded picture; the animated cases below turn this off.
        removeTex = true;
        textOb = gameObject.transform.Find("textOb").gameObject;
        // Resets the shared state so a new tip starts waiting for its images even if an earlier
        // tip left levelBeh at another value.
        levelBeh = 0;
        scale = 0;
        scaleD = maxScale;
        // Text is looked up under the key Tips followed by the number, for example Tips12.
        Utilites.U_Text(textOb, (string)text.tips["Tips" + tip]);
        // a and b are the arrow's local position and c is its z rotation in degrees. They are used
        // only when a case sets arrowActive.
        float a = 0;
        float b = 0;
        float c = 90;
        bool arrowActive = false;

        arrowParent = gameObject.transform.Find("M_Tips/arrowParent").gameObject;
        // Only the parent's own renderer is hidden; arrowChild, which FX moves, stays visible.
        arrowParent.renderer.enabled = false;
        arrowChild = gameObject.transform.Find("M_Tips/arrowParent/arrowChild").gameObject;

        pers = gameObject.transform.Find("M_Tips/pers").gameObject;
        // The material is attached before the coroutine starts, so the texture later assigned to
        // matPers shows on pers.
        matPers = new Material(Shader.Find("Transparent/Diffuse"));
        pers.renderer.material = matPers;
        StartCoroutine(LoadPersTexture());
        
        plane = gameObject.transform.Find("M_Tips/plane").gameObject;
        // Default picture offset. Animated tips below also shrink the plane to 0.6.
        plane.transform.localPosition = new Vector3(2, 0, 0);
        mat1 = new Material(Shader.Find("Transparent/Diffuse"));
        plane.renderer.material = mat1;

        // Per-tip layout table covering panel position and arrow placement. Animated tips also
        // switch the plane to the shared material with a frame offset. Empty or unlisted cases
        // keep the component's position and have the arrow hidden.
        switch (tip)
        {
            case 1:
                arrowActive = true;
                globalX = -9.5f;
                globalY = -4.8f;

                a = 0.0f;
                b = -1.53f;
                c = -90;
                break;
            case 2:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -6.5f;

                a = -3.3f;
                b = -2.248f;
                c = -90;
                break;
            case 3:
                arrowActive = true;

                a = -0.3f;
                b = 1.9f;
                c = 180;
                break;
            case 4:
                arrowActive = true;
                globalX = -8.8f;
                globalY = -5.1f;

                a = -1.709f;
                b = -1.615f;
                c = 0;
                break;
            case 5:
                arrowActive = false;
                globalX = 0;
                globalY = 0;
                break;
            case 6:
                arrowActive = true;
                globalX = -0f;
                globalY = -0.1f;

                a = -3.281f;
                b = -2.289f;
                c = 198;
                break;
            case 7:
                arrowActive = true;
                globalX = -6.3f;
                globalY = -9.2f;

                a = 0.88f;
                b = -1.73f;
                c = 345;
                break;
            case 8:
                arrowActive = false;
                break;
            case 9:
                break;
            case 10:
                // Animated-tip pattern, repeated for 12, 20, 28, 37, 47 and 57 with other offsets.
                // The shared material replaces mat1 on the plane, and FX then draws frames
                // cadrOffset+1 to cadrOffset+32.
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 192;
                break;
            case 11:
                break;
            case 12:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 32;
                globalX = -9.1f;
                globalY = -6.0f;

                arrowActive = true;
                a = -5.0f;
                b = 1.9f;
                c = 89;
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                arrowActive = true;
                globalX = -9.7f;
                globalY = -6.7f;

                a = -0.964f;
                b = -2.05f;
                c = 270;
                break;
            case 17:
                break;
            case 18:
                arrowActive = true;
                globalX = -7.6f;
                globalY = -9.3f;

                a = -0.397f;
                b = -1.977f;
                c = 0;
                break;
            case 19:
                break;
            case 20:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 224;
                break;
            case 21:
                break;
            case 22:
                break;
            case 23:
                break;
            case 24:
                break;
            case 25:
                break;
            case 26:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 27:
                break;
            case 28:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 64;
                break;
            case 29:
                break;
            case 30:
                break;
            case 31:
                break;
            case 32:
                break;
            case 33:
                break;
            case 34:
                break;
            case 35:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 36:
                break;
            case 37:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 160;
                break;
            case 38:
                break;
            case 39:
                break;
            case 40:
                break;
            case 41:
                break;
            case 42:
                break;
            case 43:
                break;
            case 44:
                break;
            case 45:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 46:
                break;
            case 47:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 96;
                break;
            case 48:
                break;
            case 49:
                break;
            case 50:
                break;
            case 51:
                break;
            case 52:
                break;
            case 53:
                break;
            case 54:
                break;
            case 55:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 56:
                break;
            case 57:
                removeTex = false;
                plane.renderer.sharedMaterial = res.bonuses;
                plane.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                cadrOffset = 128;
                break;
            case 58:
                break;
            case 59:
                break;
            case 60:
                break;
            case 61:
                break;
            case 62:
                break;
            case 63:
                break;
            case 64:
                break;
            case 65:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 66:
                break;
            case 67:
                break;
            case 68:
                break;
            case 69:
                break;
            case 70:
                break;
            case 71:
                break;
            case 72:
                break;
            case 73:
                break;
            case 74:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 75:
                break;
            case 76:
                break;
            case 77:
                break;
            case 78:
                break;
            case 79:
                break;
            case 80:
                break;
            case 81:
                break;
            case 82:
                break;
            case 83:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 84:
                break;
            case 85:
                break;
            case 86:
                break;
            case 87:
                break;
            case 88:
                break;
            case 89:
                break;
            case 90:
                break;
            case 91:
                break;
            case 92:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 93:
                break;
            case 94:
                break;
            case 95:
                break;
            case 96:
                break;
            case 97:
                break;
            case 98:
                break;
            case 99:
                break;
            case 100:
                break;
            case 101:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 102:
                break;
            case 103:
                break;
            case 104:
                break;
            case 105:
                break;
            case 106:
                break;
            case 107:
                break;
            case 108:
                break;
            case 109:
                break;
            case 110:
                arrowActive = true;
                globalX = -9.4f;
                globalY = -8.3f;

                a = -1.19f;
                b = -2.48f;
                c = 0;
                break;
            case 111:
                break;
            case 112:
                break;
            case 114:
                break;
            case 115:
                break;
            case 116:
                break;
            case 117:
                break;
            default:

                break;
        }
        // Runs for every tip, but state 0 waits on its result only while removeTex is still true.
        StartCoroutine(LoadPlaneTexture(""));

        // Depth 10 puts the tip at a fixed z in its parent's space.
        transform.localPosition = new Vector3(globalX, globalY, 10);
        if (arrowActive == true)
        {
            arrowParent.transform.localEulerAngles = new Vector3(0, 0, c);
            arrowParent.transform.localPosition = new Vector3(a, b, 0);
        }
        else
        {
            // Tips without an arrow disable the whole arrow subtree, so FX still moves arrowChild
            // but nothing shows.
            arrowParent.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Creates a field object of the given kind through O_Level.C_FieldObject, parents it to the
    /// tip, places it at the picture slot, scales it uniformly and returns the clone to the caller.
    /// </summary>
    GameObject C_Bonus(int tip, float scale)
    {
        GameObject clone = O_Level.C_FieldObject(0, 0, 3, tip);
        clone.transform.parent = gameObject.transform;
        clone.transform.localPosition = new Vector3(2.39f, -0.05f, 0);
        clone.transform.localScale = new Vector3(scale, scale, scale);

        return clone;
    }
}
