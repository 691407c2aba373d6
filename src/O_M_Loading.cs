/*
 * Runs the startup splash and loading screen as a state machine held in levelBeh. Awake reads the
 * window and language settings. Start loads the optional splash image and the language-specific
 * loading image from the app folder. Each frame, Update fades the splash in, holds it for a second
 * and fades it out; a click skips straight to loading. It then fades in the loading image, loads
 * the "_Intro" scene additively, fades the image out and destroys this object. On iPhone the
 * machine waits at -1 until CallNativeCode.bfgModulesIsActive returns false.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class O_M_Loading : MonoBehaviour {

    private float timeCr;
    private float alpha;
    private GameObject back, plane, plane2;
    public Texture2D splash1, loading;
    public string pathToTexFile;

    public string language;

    public WWW www;
    public string pathToFile;
    /// <summary>
    /// State of the screen: -1 waits for the native side, 0 to 30 are the splash, 40 to 71 are
    /// loading, and 80 cleans up.
    /// </summary>
    public int levelBeh = 0;
    
	void Update () {

        float dt = Time.deltaTime;

        plane.transform.Rotate (0, 0, 20 * dt);
        plane2.transform.Rotate (0, 0, -20 * dt);
        if (!CallNativeCode.bfgModulesIsActive() && levelBeh == -1)
        {
	        // Skips the splash states when no splash was loaded.
	        levelBeh = splash1 != null ? 0 : 40;
        }

        switch (levelBeh)
        {
            case 10:
            case 20:
            case 30:
                // A click during the splash blacks out the background and jumps to loading.
                if (Input.GetMouseButtonDown(0))
                {
                    back.renderer.sharedMaterial.color  = new Color(0, 0, 0, 1);
                    levelBeh                            = 40;
                }
            break;
        }

        switch (levelBeh)
        {
            case 0:
                // Waits until the Start coroutine has loaded the splash.
                if (splash1 != null)
                {
                    back.renderer.sharedMaterial.mainTexture    = splash1;
                    levelBeh = 10;
                }
            break;

            case 10: // Intro
                alpha = Utilites.CurveValue3(alpha, 1, 0.5f);
                back.renderer.sharedMaterial.color = new Color(alpha, alpha, alpha, 1);

                if (alpha == 1)
                {
                    levelBeh = 20;
                    timeCr = Time.time;
                }
            break;
            case 20:
                if (Time.time - timeCr > 1.0f)
                    levelBeh = 30;
            break;

            case 30: // Out
                alpha = Utilites.CurveValue3(alpha, 0, 0.5f);
                back.renderer.sharedMaterial.color = new Color(alpha, alpha, alpha, 1);
                if (alpha == 0)
                {
                    levelBeh = 40;
                    timeCr = Time.time;
                }
            break;

            case 40: // Start Loading
                // Waits for Start to finish loading the loading image.
                if (loading != null)
                {
                    back.renderer.sharedMaterial.mainTexture    = loading;
                    if (splash1)
                        Destroy(splash1);
                    levelBeh    = 50;
                    CallNativeCode.ShowIndicatorView();
                }
            break;

            case 50: // Intro
                alpha = Utilites.CurveValue3(alpha, 1, 0.5f);
                back.renderer.sharedMaterial.color = new Color(alpha, alpha, alpha, 1);

                if (alpha == 1)
                {
                    levelBeh = 60;
                    StartCoroutine(LoadGame());
                    timeCr = Time.time;
                }
            break;
            // Moves on after one second whether or not the additive load has completed.
            case 60:
                if (Time.time - timeCr > 1.0f)
                    levelBeh = 70;
            break;
            case 70:
            case 71:
                alpha = Utilites.CurveValue3(alpha, 0, 0.5f);
                // This fade lowers the alpha channel, unlike the earlier fades, which dim the
                // colour toward black.
                back.renderer.sharedMaterial.color = new Color(1, 1, 1, alpha);
                if (alpha == 0)
                {
                    levelBeh = 80;
                    timeCr = Time.time;
                }
                // State 71 marks that the native indicator is already hidden, so HideIndicatorView
                // is called only once.
                if (alpha < 0.4f && levelBeh == 70)
                {
                    levelBeh = 71;
                    CallNativeCode.HideIndicatorView();
                }
            break;
            case 80:
                Destroy(loading);
                Destroy(base.gameObject);
                // Runs after the loading texture and this object are destroyed, so their assets
                // can be freed.
                Resources.UnloadUnusedAssets();
            break;
        }
    }

    IEnumerator LoadGame()
    {
        // Yields once per frame until the additive load reports done.
        AsyncOperation async = Application.LoadLevelAdditiveAsync("_Intro");
        while (!async.isDone)
            yield return 0;
    }

    void OnGUI()
    {
    }

    IEnumerator LoadTexture(string url)
    {
        www = new WWW(url);
        yield return www;
    }

    /// <summary>
    /// Runs as a coroutine, so Update can see states 0 and 40 before the textures arrive.
    /// </summary>
    IEnumerator Start ()
    {
        timeCr                                  = Time.time;
        alpha                                   = 0;

        back                                    = gameObject.transform.Find("M_Loading/Back").gameObject;
        plane                                   = gameObject.transform.Find("M_Loading/plane").gameObject;
        plane2                                  = gameObject.transform.Find("M_Loading/plane2").gameObject;
        back.renderer.sharedMaterial.color      = new Color(0, 0, 0, 1);
        plane.renderer.sharedMaterial.color     = new Color(1, 1, 1, 0);
        plane2.renderer.sharedMaterial.color    = new Color(1, 1, 1, 0);

        pathToTexFile = PathUtils.GetAppPath() + "/Load/Splash/Splash1.jpg";

        // Splash
        if (System.IO.File.Exists(pathToTexFile))
        {
            yield return  StartCoroutine(LoadTexture("file:///" + pathToTexFile));
            splash1 = www.texture;
        }
        else
            levelBeh = 40;

        // On iPhone the wait at -1 replaces whichever state was set above.
        if (Application.platform == RuntimePlatform.IPhonePlayer) // Only for iPhone Start Native Animation
            levelBeh = -1;

        pathToTexFile = "file:///" + PathUtils.GetAppPath() + "/Load/Language/" + language + "/Loading.jpg";
        yield return  StartCoroutine(LoadTexture(pathToTexFile));
            loading = www.texture;

        back.renderer.sharedMaterial.color = new Color(0, 0, 0, 1);
    }

    void Awake()
    {
        O_Menu.Flurry(0);

        string pathToConfig = PathUtils.GetPathConfig() + "/Config.plist";
        Hashtable hasht = new Hashtable();
        bool memFullScr;
        if (File.Exists(pathToConfig))
        {
            PListSerializer.LoadPlistFromFile(pathToConfig, hasht);
            // The FullScreen value from Config.plist decides full screen; when the file is
            // missing, the game runs full screen.
            memFullScr  = (bool) hasht["FullScreen"];
        }
        else
            memFullScr = true;

        Screen.SetResolution(1024, 768, memFullScr);

        CallNativeCode.ShowDashboard();

        pathToConfig                        = PathUtils.GetAppPath() + "/Load/Settings.plist";
        Hashtable hash = new Hashtable();
        if (File.Exists(pathToConfig))
        {
            PListSerializer.LoadPlistFromFile(pathToConfig, hash);
            language  = (string) hash["Language"];
        }
        else
            language = "English";

        O_Menu.SetPathes();
        O_Menu.language = language;
        // O_Menu.language is set before text.Load is called.
        text.Load();
    }
}
