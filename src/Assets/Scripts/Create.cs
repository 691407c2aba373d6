/*
 * Builds and places the game's runtime objects from prefabs, resources and generated meshes, as
 * static helpers on a MonoBehaviour so they can call Instantiate and Destroy. Level reads a
 * level's plist, creates the level root for its game type and publishes it as O_Gameplay.level.
 * Most other helpers parent their objects under that root or under O_Level.level, so they need a
 * level to exist first. Grid helpers turn a cell (ix, iy) into the local position (-(ix-1),
 * -(iy-1)). Many then attach a behaviour component and set its fields (tip, ix, iy, target) to
 * drive the object from there.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Holds no instance state; every member is static and works through shared static fields of other
/// classes.
/// </summary>
public class Create : MonoBehaviour
{


  
  /// <summary>
  /// Resets the per-level gameplay flags, loads the level description and creates the level root;
  /// every helper below that parents to O_Gameplay.level depends on this having run.
  /// </summary>
  public static void Level()
  {

    O_Menu.showArcadeMCastle = 0;
    O_Menu.tipsHave = false;
    O_M_Console.skipCharge = 0.0f;
    O_Gameplay.shortMessages = false;
    O_Gameplay.endAdventure = false;
    O_Gameplay.endLevel = false;
    
    GameObject level = null;
    GameObject prefab = null;
    

    O_Gameplay.timeFreeze = false;
    O_Gameplay.currentTips = 0;
    O_M_Console.timeGameplay = 0;
    O_Gameplay.wasTips = false;
    
    Hashtable hash = new Hashtable();
    
    // Runs before the plist is read, so it does not depend on anything loaded below.
    Player.PlayerToGameplay();
    
    // Mode M and level N give the relative path "M/N", so the file read is
    // "<pathApplicationData>/Load/Levels/M/N.plist".
    string levelPath = O_Gameplay.gameMode + "/" + O_Gameplay.currentLevel;
    
    string path = O_Menu.pathApplicationData + "/Load/Levels/" + levelPath + ".plist";
    PListSerializer.LoadPlistFromFile(path, hash);
    
    // Unboxing needs the exact stored type: the key must hold a boxed float here and a boxed int
    // for GameType; a missing key gives null and the cast throws.
    O_Gameplay.tipTipsOnThisLevel = (float)hash["tipTipsOnThisLevel"];
    O_Gameplay.gameType = (int)hash["GameType"];

    O_Menu.Flurry(1);
    
    switch(O_Gameplay.gameType) {
    case GameType.MATCH3:

      // A match-3 level is a clone of the ready-made res.level prefab with no extra component or
      // scaling.
      level = (GameObject)Instantiate(res.level);
      level.gameObject.name = "Level";
      break;
      
    case GameType.HO:
    
      // The prefab is picked by the plist's HO_Type, e.g. type 3 loads the resource "HO/3".
      string path2 = "HO/" + (int)hash["HO_Type"];
      prefab = Resources.Load(path2) as GameObject;
      level = (GameObject)Instantiate(prefab);
      level.transform.localScale = new Vector3(2.6f, 2.6f, 1.0f); // ho
      // Runs after Instantiate, so the loaded prefab is still referenced while the clone is made;
      // unused assets are released afterwards.
      Resources.UnloadUnusedAssets(); GC.Collect();
      
      // The component is added by name and then fetched back to hand it the whole plist table, so
      // the HO level can read its own keys.
      level.AddComponent("O_LevelHO");
      O_LevelHO componentO_LevelHO = level.GetComponent("O_LevelHO") as O_LevelHO;
      componentO_LevelHO.levelHash = hash;
      level.gameObject.name = "LevelHO";
      break;
      
    case GameType.SD:

      string path3 = "SD/" + (int)hash["SD_Type"];
      prefab = Resources.Load(path3) as GameObject;
      level = (GameObject)Instantiate(prefab);
      level.transform.localScale = new Vector3(2.9f, 2.9f, 1.0f); // sp
      Resources.UnloadUnusedAssets(); GC.Collect();
      
      level.AddComponent("O_LevelSP");
      O_LevelSP componentO_LevelSP = level.GetComponent("O_LevelSP") as O_LevelSP;
      // The same SD_Type number that picked the prefab is passed on as the component's tip.
      componentO_LevelSP.tip = (int)hash["SD_Type"];
      level.gameObject.name = "LevelSP";
      break;
    case GameType.PUZZLE:

      // Puzzle levels start as an empty object; O_LevelPuzzle, configured with PuzzleType, builds
      // the content.
      level = new GameObject();
      level.AddComponent("O_LevelPuzzle");
      O_LevelPuzzle componentO_LevelPuzzle = level.GetComponent("O_LevelPuzzle") as O_LevelPuzzle;
      componentO_LevelPuzzle.tip = (int)hash["PuzzleType"];
      level.gameObject.name = "LevelPuzzle";
      break;
    default:

      // Any unlisted game type still gets an empty, named root so the code below and later helpers
      // have a parent.
      level = new GameObject();
      level.gameObject.name = "Level-H-Z";
      break;
    }
    
    // Placing the root at zero position and identity rotation under the gameplay object makes its
    // children's local coordinates relative to the gameplay origin.
    level.transform.parent = O_Menu.gameplay.transform;
    level.transform.localPosition = new Vector3(0, 0, 0);
    level.transform.localRotation = Quaternion.identity;
    level.SetActiveRecursively(true);
    
    O_Gameplay.level = level;
    // Records the creation time so elapsed level time can be measured from here.
    O_Gameplay.timeCrLevel = Time.time;
  }
  
  
  /// <summary>
  /// Prefixes "z_" to the name, e.g. "flash" becomes "z_flash"; calling it again stacks the prefix
  /// to "z_z_flash".
  /// </summary>
  public static void NamedDown(GameObject obj)
  {
  
    string s = obj.gameObject.name;
    obj.gameObject.name = "z_" + s;
  }

  /// <summary>
  /// Clones a background object 5 units further along z with a copy of the given texture in a fresh
  /// transparent material, then hands that texture copy to O_DisappearingBG.
  /// </summary>
  public static void DisappearingBG(GameObject BG, Texture texBG)
  {
  
    GameObject newBG = (GameObject)Instantiate(BG);
    
    float x = BG.transform.position.x;
    float y = BG.transform.position.y;
    float z = BG.transform.position.z;
    
    newBG.transform.position = new Vector3(x, y, z+5);
    
    // The texture is cloned, so the new material and the component do not share the caller's
    // texture object.
    Texture texNewBG = (Texture)Instantiate(texBG);
    Material mat = new Material(Shader.Find("Transparent/Diffuse"));
    mat.mainTexture = texNewBG;
    newBG.renderer.material = mat;
    
    newBG.gameObject.name = "disBG"; // DisappearingBG
    
    newBG.AddComponent("O_DisappearingBG");
    O_DisappearingBG componentO_DisappearingBG = newBG.GetComponent("O_DisappearingBG") as O_DisappearingBG;
    componentO_DisappearingBG.tex = texNewBG;
  }
  
  
  /// <summary>
  /// Creates a flash plane at a local position under the given parent, starting at zero scale with
  /// O_Flash attached; the tip argument is not read.
  /// </summary>
  public static void Flash(float x, float y, float z, int tip, GameObject parent)
  {
  
    GameObject flash = (GameObject)Instantiate(res.plane);
    
    // Uses the shared flash material, so no per-object material copy is made.
    flash.renderer.sharedMaterial = mat.flash;
    flash.transform.parent = parent.transform;
    flash.transform.localPosition = new Vector3(x, y, z);
    flash.transform.localScale = new Vector3(0, 0, 0);
    
    flash.AddComponent("O_Flash");
    flash.tag = "particle";
    
    flash.gameObject.name = "flash";
  }
  
  
  /// <summary>
  /// Drops a plane 10 units further along z than the creator, under the level root, with a random
  /// roll.
  /// </summary>
  public static void Flower(GameObject creator)
  {
  
    GameObject flower = (GameObject)Instantiate(res.plane);
    
    flower.transform.parent = O_Gameplay.level.transform;
    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    float z = creator.transform.localPosition.z;
    flower.transform.localPosition = new Vector3(x, y, z+10);
    
    // With int arguments Random.Range excludes the maximum, so the angle is a whole number from 0
    // to 359.
    float rotz = UnityEngine.Random.Range(0, 360);
    flower.transform.localEulerAngles = new Vector3(0, 0, rotz);
    
    float sc = 0.9f;
    flower.transform.localScale = new Vector3(sc, sc, sc);
    
    flower.gameObject.name = "HO_Flower";
  }
  
  
  /// <summary>
  /// Spawns the hint butterfly at the creator's local x and y, 2 units further along z, under
  /// O_Gameplay.level.
  /// </summary>
  public static void Butterfly_Hint(GameObject creator)
  {
  
    GameObject bfly = (GameObject)Instantiate(res.butterflyHint);
    
    bfly.transform.parent = O_Gameplay.level.transform;
    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    float z = creator.transform.localPosition.z;
    bfly.transform.localPosition = new Vector3(x, y, z+2);
    
    bfly.gameObject.name = "_Butterfly_Hint";
  }
  
  
  /// <summary>
  /// Finds the first direct child of the level whose name begins with "ho" and marks it with a hint
  /// butterfly.
  /// </summary>
  public static void HintHO()
  {
  
    string s; GameObject gg;
    GameObject hintObj = null;
    
    foreach(Transform g in O_Gameplay.level.transform) {
      gg = g.gameObject;
      s = gg.name;
      // Takes the first two characters, so every child name is expected to have at least two;
      // Substring throws on a shorter name.
      s = s.Substring(0,2);
      if (s == "ho") {
        hintObj = gg;
        break;
      }
    }
    
    // The hint charge is reset only when a target was found; with no match nothing is spawned and
    // the charge stays as it was.
    if (hintObj != null) {
    
      O_M_Console.hintCharge = 0f;
      Butterfly_Hint(hintObj);
    }
  }

  /// <summary>
  /// Like Butterfly_Hint but spawns the artifact butterfly prefab under O_Level.level instead of
  /// O_Gameplay.level.
  /// </summary>
  public static void Butterfly_Artifact(GameObject creator)
  {
  
    GameObject bfly = (GameObject)Instantiate(res.butterflyArtifact);
    
    bfly.transform.parent = O_Level.level.transform;
    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    float z = creator.transform.localPosition.z;
    bfly.transform.localPosition = new Vector3(x, y, z+2);
    
    bfly.gameObject.name = "_Butterfly_Artifact";
  }
  
  /// <summary>
  /// Shows the no-moves indicator at a fixed local position under O_Level.level.
  /// </summary>
  public static void NoMoved()
  {
  
    GameObject noMoved = (GameObject)Instantiate(res.mNoMoved);
    
    noMoved.transform.parent = O_Level.level.transform;
    noMoved.transform.localPosition = new Vector3(-9.8f, -6.8f, 10f);
    
    noMoved.gameObject.name = "_NoMoved";
  }
  
  /// <summary>
  /// Creates a plane at (x, y) under the level, keeping the z the plane prefab had, with the given
  /// material and an O_Clever component; tip is not read.
  /// </summary>
  public static void Clover(float x, float y, int tip, Material mat)
  {
  
    GameObject item = (GameObject)Instantiate(res.plane);
    item.transform.parent = O_Gameplay.level.transform;
    item.transform.localPosition = new Vector3(x, y, item.transform.localPosition.z);
    item.renderer.material = mat;
    item.AddComponent("O_Clever");
  }
  
  /// <summary>
  /// Shows one of six short-message prefabs and passes its start and target positions to
  /// O_ShortMessage; some types also play sounds or stop the music.
  /// </summary>
  public static void ShortMessage(int tip, float x, float y, float xT, float yT)
  {
  
    GameObject message = null;
    GameObject tex = null;
  
    // Only tips 1 to 6 are handled; any other value leaves tex null and the Instantiate below
    // fails.
    switch(tip) {
    case 1: tex = res.sm_ReadyGo; break;
    // Artifact found plays the gong and stops the music over 1.5 s; type 3 stops it over 5 s and
    // plays the level-completed sound.
    case 2: tex = res.sm_ArtifactFound; O_Audio.soundSource.PlayOneShot(O_Audio.gong); O_Menu.MusicStop(1.5f); break;
    case 3: O_Menu.MusicStop(5f); O_Audio.soundSource.PlayOneShot(O_Audio.levelCompleted); tex = res.sm_Perfect; break;
    case 4: tex = res.sm_FlyTime; break;
    case 5: SetAchievements(1); tex = res.sm_AllCoinsFound; break;
    case 6: SetAchievements(2); tex = res.sm_AccuracyAmateur; break;
    }
    
    message = (GameObject)Instantiate(tex);
    message.transform.parent = O_Gameplay.level.transform;
    message.transform.localPosition = new Vector3(x, y, +10f);
    message.gameObject.name = "_shortMessage";
    
    // The component is fetched, not added, so each message prefab must already carry
    // O_ShortMessage.
    O_ShortMessage componentO_ShortMessage = message.GetComponent("O_ShortMessage") as O_ShortMessage;
    componentO_ShortMessage.tip = tip;
    componentO_ShortMessage.x = x;
    componentO_ShortMessage.y = y;
    componentO_ShortMessage.xTarget = xT;
    componentO_ShortMessage.yTarget = yT;
  }
  
  
  public static void SetAchievements(int tip)
  {
  }
  
  /// <summary>
  /// Picks a compressed texture format by platform: PVRTC 4-bit on iOS, DXT1 for "RGB" and DXT5 for
  /// "RGBA" elsewhere; any other form string returns null.
  /// </summary>
  public static Texture2D Tex(int w, int h, string form)
  {
      Texture2D tex = null;
      
      switch (Application.platform) {
      case RuntimePlatform.IPhonePlayer:
          
          switch (form) {
          case "RGB":  tex = new Texture2D(w, h, TextureFormat.PVRTC_RGB4, false); break;
          case "RGBA":  tex = new Texture2D(w, h, TextureFormat.PVRTC_RGBA4, false); break;
          }
          
          print(" Create iOS texture");
          
          break;

      default:
      
          switch (form) {
          case "RGB":  tex = new Texture2D(w, h, TextureFormat.DXT1, false); break;
          case "RGBA":  tex = new Texture2D(w, h, TextureFormat.DXT5, false); break;
          }
          
          break;
      }
      
      return tex;
  }
  
  /// <summary>
  /// Captures the current screen into a texture and shows it on the page-turn animation, so the old
  /// screen appears on the turning page.
  /// </summary>
  public static void ScreenChange()
  {

    float pageDelay = 0;
    
    // Each side is at least 1024, e.g. a 960x640 screen gets a 1024x1024 texture, and the screen
    // is read into its lower-left corner.
    Texture2D tex = new Texture2D(Screen.width > 1024 ? Screen.width : 1024, Screen.height > 1024 ? Screen.height : 1024, TextureFormat.RGB24, false);
    Rect rect = new Rect(0, 0, Screen.width, Screen.height);
    tex.ReadPixels(rect, 0, 0, false);
    // Compress(false) converts to a compressed format at normal quality; Apply then uploads the
    // pixels so the material shows them.
    tex.Compress(false);
    tex.Apply();
    
    // загрузить перелистывание
    GameObject prefab;
    // When the page prefab is not cached it is loaded from Resources here and the animation is
    // told to wait 2 s; a cached prefab gets no delay.
    if (res.mPage == null) {
      
      pageDelay = 2f;
      prefab = Resources.Load("Prefabs/M_Page") as GameObject;
    } else {
    
      prefab = res.mPage;
    }
    
    GameObject addAnim = (GameObject)Instantiate(prefab);
    addAnim.transform.localPosition = new Vector3(0.005f, 0.005f, 5);
    
    // The prefab must contain the child path "M_Page/Page"; Find returns null otherwise and
    // .gameObject throws.
    GameObject page = addAnim.transform.Find("M_Page/Page").gameObject;
    page.renderer.material.mainTexture = tex;
    
    // SendMessage calls SetDelay on any script of the root object that defines it.
    addAnim.SendMessage("SetDelay", pageDelay);
  }
  
  /// <summary>
  /// Builds a single quad of width x height centred on its origin, with full 0..1 UVs, then shows
  /// frame cadr of the blocks material on it.
  /// </summary>
  public static GameObject PlaneU(int width, int height, int cadr)
  {
  
    GameObject Plane = new GameObject("Plane");
    
    // Subtracting this offset centres the quad, e.g. width 2 and height 4 give x from -1 to 1 and
    // y from -2 to 2.
    Vector3 offset = new Vector3(width * 0.5f, -height * 0.5f, 0);
    
    MeshFilter filter = (MeshFilter)Plane.AddComponent(typeof(MeshFilter));
    Plane.AddComponent(typeof(MeshRenderer));
    
    Mesh mesh = new Mesh();
    mesh.name = Plane.name;

    Vector3[] vertices = new Vector3[4];
    Vector2[] uvs = new Vector2[4];
    int[] triangles = new int[ 6 ];
    
    int index = 0;
    
    // Vertices go row by row: 0 bottom-left, 1 bottom-right, 2 top-left, 3 top-right, each with UV
    // equal to its (x, y) corner.
    for (int y = 0; y < 2; y++){
    
      for (int x = 0; x < 2; x++) {
      
        vertices[index] = new Vector3(x * width - offset.x, y * height + offset.y, 0);
        float xx = 1f * x; float yy = 1f * y;
        Vector2 uv = new Vector2(xx, yy);
        uvs[index] = uv;
        index++;
      }
    }
    
    index = 0;
    // The one-cell loop writes the two triangles (0, 2, 1) and (2, 3, 1) that cover the quad.
    for (int y = 0; y < 1; y++){
    
      for (int x = 0; x < 1; x++) {
      
        triangles[index] = (y * 2) + x;
        triangles[index + 1] = ((y + 1) * 2) + x;
        triangles[index + 2] = (y * 2) + x + 1;
        triangles[index + 3] = ((y + 1) * 2) + x;
        triangles[index + 4] = ((y + 1) * 2) + x + 1;
        triangles[index + 5] = (y * 2) + x + 1;
        index += 6;
      }
    }
    
    mesh.vertices = vertices;
    mesh.uv = uvs;
    mesh.triangles = triangles;
    
    // Normals and bounds are recalculated after the triangles are set, so lighting and culling
    // match the new geometry.
    mesh.RecalculateNormals();
    mesh.RecalculateBounds();
    
    filter.sharedMesh = mesh;
    
    Plane.renderer.sharedMaterial = mat.blocks;
    // The mesh is passed along with the object so the frame can be applied to this mesh's UVs.
    Utilites.SetTextureCadrM(Plane, cadr, mesh);
    
    return Plane;
  }
  
//------------------------------------------------------

  public static void TipsTrophyWay(int tip)
  {

    // Creates the tips panel at the scene root, z 4 and zero scale, with a full maximum scale of
    // 1.
    GameObject tipsPlane = (GameObject)Instantiate(res.mTips);
    tipsPlane.gameObject.name = "_Tips";
    
    tipsPlane.transform.localPosition = new Vector3(0, 0, 4);
    tipsPlane.transform.localScale = new Vector3(0, 0, 0);
    
    O_M_Tips componentO_M_Tips = tipsPlane.GetComponent("O_M_Tips") as O_M_Tips;
    componentO_M_Tips.tip = tip;
    componentO_M_Tips.maxScale = 1f;
  }
  
  /// <summary>
  /// A tip of 0 is ignored; otherwise the tip is shown when tips are enabled or when the caller
  /// marks it necessary.
  /// </summary>
  public static void Tips(int tip, bool necessary)
  {
    if (tip == 0) return;
    
    if (O_Menu.showTips || necessary)
      TipsCreate(tip);
  }

  /// <summary>
  /// Same as the two-argument form with necessary false: shows only while tips are enabled.
  /// </summary>
  public static void Tips(int tip)
  {
    if (tip == 0) return;
    
    if (O_Menu.showTips)
      TipsCreate(tip);
  }
  
  /// <summary>
  /// Sets tipsHave, then places a tips panel under the level so that its size and position make up
  /// for the level's own transform.
  /// </summary>
  public static void TipsCreate(int tip)
  {
  
    O_Menu.tipsHave = true;

    GameObject tipsPlane = (GameObject)Instantiate(res.mTips);
    tipsPlane.gameObject.name = "_Tips_Tip=" + tip;
    tipsPlane.transform.parent = O_Gameplay.level.transform;
    
    float gx = O_Gameplay.level.transform.position.x;
    float gy = O_Gameplay.level.transform.position.y;
    
    float gsc = O_Gameplay.level.transform.localScale.x;
    // Doubles the negated world position of the level, e.g. a level at world (1, -0.5) puts the
    // panel at local (-2, 1).
    float xx = -gx*2; float yy = -gy*2;
    
    tipsPlane.transform.localPosition = new Vector3(xx, yy, 10);
    tipsPlane.transform.localScale = new Vector3(0, 0, 0);
    
    O_M_Tips componentO_M_Tips = tipsPlane.GetComponent("O_M_Tips") as O_M_Tips;
    componentO_M_Tips.tip = tip;
    // Dividing by the level's x scale cancels the parent scale, e.g. an HO level created at 2.6
    // gives a maximum local scale of about 0.385.
    componentO_M_Tips.maxScale = 1f/gsc;
    componentO_M_Tips.globalX = xx;
    componentO_M_Tips.globalY = yy;
  }
  
  //----
  // items

  public static void flyButterfly(float x, float y, float rolz, GameObject but)
  {

    GameObject butterflyObject = (GameObject)Instantiate(res.butterfly);
    butterflyObject.gameObject.name = "butterfly";
    butterflyObject.transform.parent = O_Gameplay.level.transform;
    
    butterflyObject.transform.localPosition = new Vector3(x, y, 0);
    butterflyObject.transform.localEulerAngles = new Vector3(0, 0, rolz+180);
    
    GameObject target = (GameObject)Instantiate(but);
    target.gameObject.name = "flytarget";

    // The butterfly prefab must have a direct child named "Sphere01"; otherwise Find returns null
    // and this line throws.
    GameObject child = butterflyObject.transform.Find("Sphere01").gameObject;
    target.transform.parent = child.transform;
    target.transform.localPosition = new Vector3(0, 0, 5);
    target.transform.localEulerAngles = new Vector3(0, 0, -90);
    target.transform.localScale = Vector3.one;
    
    butterflyObject.AddComponent("O_FlyButterfly");
  }
  
  /// <summary>
  /// Places the ice half a cell further toward negative x and y than cell (ix, iy), e.g. cell (3,
  /// 2) maps to (-2.5, -1.5, 2).
  /// </summary>
  public static void ArtifactIce(int ix, int iy)
  {
  
    GameObject ice = (GameObject)Instantiate(res.plane);
    ice.transform.parent = O_Gameplay.level.transform;

    ice.gameObject.name = "artifactIce";
    ice.transform.localPosition = new Vector3(-(ix-1) - 0.5f, -(iy-1) - 0.5f, 2f);
    ice.AddComponent("O_ArtifactIce");
  }

  /// <summary>
  /// Spawns a piece for cell (ix, iy) and records its tip in O_Level.fieldDim2, so the grid data
  /// and the scene stay in step.
  /// </summary>
  public static void Piece(int ix, int iy, int tip)
  {
    // O_Level.SetTipPieces turns the piece tip into an index of the stockFieldPlane prefab array.
    GameObject piece = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[O_Level.SetTipPieces(tip)]);
    piece.gameObject.name = "piece";
    piece.transform.parent = O_Level.level.transform;
    // Starts at z -999 and zero scale; e.g. cell (3, 2) sits at local (-2, -1).
    piece.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), -999);
    piece.transform.localScale = new Vector3(0, 0, 0);
    piece.AddComponent("O_Piece");
    O_Piece componentO_Piece = piece.GetComponent("O_Piece") as O_Piece;
    componentO_Piece.tip = tip;
    componentO_Piece.ix = ix;
    componentO_Piece.iy = iy;
    componentO_Piece.timeCr = Time.time;
    componentO_Piece.levelBehaviour = 0;

    O_Level.fieldDim2[ix, iy] = tip;
  }

  /// <summary>
  /// Puts an ice overlay, the stockFieldPlane entry 254, on cell (ix, iy) at z 0.2, tagged
  /// fieldObject, and gives O_FieldIce its tip and cell.
  /// </summary>
  public static void FieldIce(int tip, int ix, int iy)
  {
    
    GameObject fieldObj = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[254]);
    fieldObj.transform.parent = O_Level.level.transform;
    fieldObj.gameObject.name = "ice";
    fieldObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.2f);
    fieldObj.tag = "fieldObject";
    fieldObj.AddComponent("O_FieldIce");
    O_FieldIce componentO_FieldIce = fieldObj.GetComponent("O_FieldIce") as O_FieldIce;
    
    componentO_FieldIce.tip = tip;
    componentO_FieldIce.ix = ix;
    componentO_FieldIce.iy = iy;
  }
  
  /// <summary>
  /// Creates the stockFieldPlane entry 255 at half scale inside a holder at a fixed level position
  /// and gives the holder O_Particles with the given target.
  /// </summary>
  public static void FlyIceParticles(GameObject target)
  {
    
    GameObject parent = new GameObject();
    parent.gameObject.name = "flyIceParticles";
    parent.transform.parent = O_Gameplay.level.transform;
    
    GameObject fieldObj = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[255]);
    fieldObj.transform.parent = parent.transform;
    
    fieldObj.transform.localPosition = new Vector3(0, 0, 0);
    // Sets world rotation, not local, so the child ends up unrotated whatever the holder's
    // rotation.
    fieldObj.transform.eulerAngles = new Vector3(0, 0, 0);
    fieldObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    fieldObj.gameObject.name = "child";
    
    float x = -18.23f; float y = -13.17f; float z = 0;
    parent.transform.localPosition = new Vector3(x, y, z + 2);
    
    parent.AddComponent("O_Particles");
    O_Particles componentO_Particles = parent.GetComponent("O_Particles") as O_Particles;
    componentO_Particles.tip = 7;
    componentO_Particles.tip2 = 10;
    componentO_Particles.target = target;
  }
  
  /// <summary>
  /// Clones the console's "M_Console/piece" object onto cell (ix, iy) with the fire material and
  /// white colour, driven by O_BurningingPiece.
  /// </summary>
  public static void BurningingPiece(int ix, int iy)
  {
    
    GameObject piece = O_Menu.M_Console.transform.Find("M_Console/piece").gameObject;
    GameObject fieldObj = (GameObject)Instantiate(piece);

    fieldObj.transform.parent = O_Level.level.transform;
    fieldObj.gameObject.name = "burningingPiece";
    
    fieldObj.renderer.sharedMaterial = mat.fire1;
    Utilites.EntityColor(fieldObj, 1, 1, 1, 1);
    
    fieldObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    fieldObj.AddComponent("O_BurningingPiece");
    O_BurningingPiece componentO_BurningingPiece = fieldObj.GetComponent("O_BurningingPiece") as O_BurningingPiece;
    
    componentO_BurningingPiece.ix = ix;
    componentO_BurningingPiece.iy = iy;
  }

  /// <summary>
  /// Spawns a dagger bonus, a clone of the console's dagger, with an empty "child" object below it;
  /// O_Bonus is given tip 150.
  /// </summary>
  public static void BonusDaggerTrail(int ix, int iy)
  {
    
    // The cell is shifted 5 columns and 5 rows before conversion, e.g. (2, 8) becomes (7, 3) and
    // the position (-6, -2).
    ix = ix + 5;
    iy = iy-5;
    
    GameObject piece = O_Menu.M_Console.transform.Find("M_Console/dagger").gameObject;
    GameObject fieldObj = (GameObject)Instantiate(piece);

    fieldObj.transform.parent = O_Level.level.transform;
    fieldObj.gameObject.name = "daggerTrail";
    GameObject child = new GameObject();
    child.gameObject.name = "child";
    child.transform.parent = fieldObj.transform;
    
    fieldObj.transform.localScale = new Vector3(1f, 1f, 1f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    fieldObj.AddComponent("O_Bonus");
    O_Bonus componentO_Bonus = fieldObj.GetComponent("O_Bonus") as O_Bonus;
    componentO_Bonus.tip = 150;
    componentO_Bonus.levelBehaviour = 81;
  }
  
  /// <summary>
  /// Places an empty object carrying O_BlizzardCreator at the same shifted cell as the dagger bonus
  /// and stores that shifted cell on the component.
  /// </summary>
  public static void BonusBlizzardCreator(int ix, int iy)
  {
    
    ix = ix + 5;
    iy = iy - 5;
    
    GameObject obj = new GameObject();
    obj.transform.parent = O_Level.level.transform;
    obj.gameObject.name = "blizzardCreator";
    
    obj.transform.localScale = new Vector3(1f, 1f, 1f);
    obj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    obj.AddComponent("O_BlizzardCreator");
    O_BlizzardCreator comp = obj.GetComponent("O_BlizzardCreator") as O_BlizzardCreator;
    
    comp.ix = ix;
    comp.iy = iy;
  }
  
  /// <summary>
  /// Spawns one icicle bonus near cell (ix, iy) with O_Bonus tip 200.
  /// </summary>
  public static void BlizzardElement(int ix, int iy)
  {
    // Int Random.Range excludes the maximum, so each coordinate lands from 3 below to 1 above,
    // e.g. ix 5 gives 2 to 6.
    ix = UnityEngine.Random.Range(ix-3, ix+2);
    iy = UnityEngine.Random.Range(iy-3, iy+2);
    
    GameObject piece = O_Menu.M_Console.transform.Find("M_Console/icicle").gameObject;
    GameObject fieldObj = (GameObject)Instantiate(piece);

    fieldObj.transform.parent = O_Level.level.transform;
    fieldObj.gameObject.name = "daggerTrail";
    GameObject child = new GameObject();
    child.gameObject.name = "child";
    child.transform.parent = fieldObj.transform;
    
    fieldObj.transform.localScale = new Vector3(1f, 1f, 1f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    fieldObj.AddComponent("O_Bonus");
    O_Bonus componentO_Bonus = fieldObj.GetComponent("O_Bonus") as O_Bonus;
    componentO_Bonus.tip = 200;
    componentO_Bonus.levelBehaviour = 81;
  }
  
  /// <summary>
  /// Creates a wind bonus plane on a cell: "Left" uses frame 256 and type 121, "Right" frame 255
  /// and type 122; any other string keeps type 103 and sets no frame.
  /// </summary>
  public static void BonusWind(int ix, int iy, string direction)
  {
    
    GameObject fieldObj = (GameObject)Instantiate(res.plane);
    fieldObj.transform.parent = O_Level.level.transform;
    int type = 103;
    fieldObj.renderer.sharedMaterial = mat.blocks;
    
    switch (direction) {
    case "Left":
    
      Utilites.SetTextureCadr(fieldObj, 256);
      type = 121;
      break;
      
    case "Right":
    
      Utilites.SetTextureCadr(fieldObj, 255);
      type = 122;
      break;
    }
    
    fieldObj.transform.localScale = new Vector3(1f, 1f, 1f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    fieldObj.AddComponent("O_Bonus");
    O_Bonus componentO_Bonus = fieldObj.GetComponent("O_Bonus") as O_Bonus;
    componentO_Bonus.tip = type;
    componentO_Bonus.levelBehaviour = 81;
    
    fieldObj.gameObject.name = "_wind";
  }
  
  /// <summary>
  /// Builds a bee bonus as a holder with a 1.5-scale arrow plane; the direction picks the type from
  /// 131 to 134 and rotates the arrow 180, 0, 90 or 270 degrees.
  /// </summary>
  public static void BonusBee(int ix, int iy, string direction)
  {
    
    GameObject parent = new GameObject();
    parent.transform.parent = O_Level.level.transform;
  
    GameObject arrowBee = (GameObject)Instantiate(res.plane);
    arrowBee.transform.parent = parent.transform;
    arrowBee.transform.localPosition = new Vector3(0, 0, 6);
    arrowBee.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    arrowBee.gameObject.name = "plane";

    float rot = 0;    
    int type = 131;
    arrowBee.renderer.sharedMaterial = mat.blocks;
    
    // An unknown direction keeps type 131 with no rotation and no texture frame set.
    switch (direction) {
    case "Left":
    
      Utilites.SetTextureCadr(arrowBee, 253);
      type = 131; rot = 180;
      break;
      
    case "Right":
    
      Utilites.SetTextureCadr(arrowBee, 253);
      type = 132; rot = 0;
      break;
      
    case "Up":
    
      Utilites.SetTextureCadr(arrowBee, 253);
      type = 133; rot = 90;
      break;
      
    case "Down":
    
      Utilites.SetTextureCadr(arrowBee, 253);
      type = 134; rot = 270;
      break;
    }
    
    arrowBee.transform.localEulerAngles = new Vector3(0, 0, rot);
    
    parent.transform.localScale = new Vector3(1f, 1f, 1f);
    parent.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    parent.AddComponent("O_Bonus");
    O_Bonus componentO_Bonus = parent.GetComponent("O_Bonus") as O_Bonus;
    componentO_Bonus.tip = type;
    componentO_Bonus.levelBehaviour = 81;
    
    parent.gameObject.name = "_BonusBee";
  }

  /// <summary>
  /// Same layout as BonusWind with types 141 ("Left" and default) and 142 ("Right"); an unknown
  /// direction sets no frame.
  /// </summary>
  public static void BonusIceCrystal(int ix, int iy, string direction)
  {
    
    GameObject fieldObj = (GameObject)Instantiate(res.plane);
    fieldObj.transform.parent = O_Level.level.transform;
    int type = 141;
    fieldObj.renderer.sharedMaterial = mat.blocks;
    
    switch (direction) {
    case "Left":
    
      Utilites.SetTextureCadr(fieldObj, 256);
      type = 141;
      break;
      
    case "Right":
    
      Utilites.SetTextureCadr(fieldObj, 255);
      type = 142;
      break;
    }
    
    fieldObj.transform.localScale = new Vector3(1f, 1f, 1f);
    fieldObj.transform.localPosition = new Vector3((float)-(ix-1), (float)-(iy-1), 0.4f);

    fieldObj.AddComponent("O_Bonus");
    O_Bonus componentO_Bonus = fieldObj.GetComponent("O_Bonus") as O_Bonus;
    componentO_Bonus.tip = type;
    componentO_Bonus.levelBehaviour = 81;
    
    fieldObj.gameObject.name = "_iceWind";
  }
  
  /// <summary>
  /// Spawns the cursor object for magic device tip under the level, scaled by the inverse of the
  /// level scale, e.g. 2.9 gives about 0.345, so it keeps unit size in the parent's space.
  /// </summary>
  public static void CursorMagicDevices(int tip)
  {
    
    GameObject curMagic = (GameObject)Instantiate(res.MDp[tip]);
    curMagic.transform.parent = O_Gameplay.level.transform;
    float sc = 1/O_Gameplay.level.transform.localScale.x;
    curMagic.transform.localScale = new Vector3(sc, sc, sc);
    
    curMagic.AddComponent("O_CursorMagicDevices");
    O_CursorMagicDevices componentO_CursorMagicDevices = curMagic.GetComponent("O_CursorMagicDevices") as O_CursorMagicDevices;
    componentO_CursorMagicDevices.tip = tip;
    
    curMagic.gameObject.name = "curMagicDevice";
  }

//-------------------------

  public static void ParticleSky(float x, float y, float z, int tip)
  {
    
    GameObject psky = (GameObject)Instantiate(mat.particleSky[tip]);
    Transform pskyTransform = psky.transform;
    pskyTransform.parent = O_Menu.menu.transform;
    pskyTransform.localPosition = new Vector3(x, y, z);
    psky.AddComponent("O_ParticleSky");
  }

  /// <summary>
  /// Attaches a petard trail clone as a child of the creator at local x -0.5.
  /// </summary>
  public static void PetardTrail(GameObject creator, int tip)
  {
    
    GameObject trail = (GameObject)Instantiate(res.petardTrail);
    trail.transform.parent = creator.transform;
    
    float cx = 0;
    switch (tip) {
    case 1: cx = -0.5f; break;
    case 0: cx = +0.5f; break;
    }
    cx = -0.5f;
    
    trail.transform.localPosition = new Vector3(cx, 0, 0);
  }

  /// <summary>
  /// Attaches a wind trail to the creator; tip 1 puts it at x -0.5, tip 0 at +0.5, any other tip at
  /// 0.
  /// </summary>
  public static void WindTrail(GameObject creator, int tip)
  {
    
    GameObject trail = (GameObject)Instantiate(res.windTrail);
    trail.transform.parent = creator.transform;
    
    float cx = 0;
    switch (tip) {
    case 1: cx = -0.5f; break;
    case 0: cx = +0.5f; break;
    }
    
    trail.transform.localPosition = new Vector3(cx, 0, 0);
  }
  
  /// <summary>
  /// Same offsets as WindTrail, using the sparkle prefab and naming the child "Sparkle".
  /// </summary>
  public static void SparkleTrail(GameObject creator, int tip)
  {
    
    GameObject trail = (GameObject)Instantiate(res.sparkle);
    trail.transform.parent = creator.transform;
    
    float cx = 0;
    switch (tip) {
    case 1: cx = -0.5f; break;
    case 0: cx = +0.5f; break;
    }
    
    trail.transform.localPosition = new Vector3(cx, 0, 0);
    trail.gameObject.name = "Sparkle";
  }

  /// <summary>
  /// Places a lighting effect under O_Level.level at the creator's local x with fixed y -4 and z 2,
  /// driven by O_Particles tip 6.
  /// </summary>
  public static void Lighting(GameObject creator, int tip)
  {
    
    GameObject ob = (GameObject)Instantiate(res.lighting);
    ob.transform.parent = O_Level.level.transform;

    float creatorX = creator.transform.localPosition.x;
    ob.transform.localPosition = new Vector3(creatorX, -4, 2);
    
    ob.AddComponent("O_Particles");
    ob.gameObject.name = "lighting";
    O_Particles componentO_Particles = ob.GetComponent("O_Particles") as O_Particles;
    componentO_Particles.tip = 6;
  }
  
  /// <summary>
  /// Builds a unit quad like PlaneU but with width -1, which mirrors it in x: vertex 0 is at x 0.5
  /// with u 0 and vertex 1 at x -0.5 with u 1.
  /// </summary>
  public static GameObject PlaneSimple()
  {
  
    int width = -1;
    int height = 1;
    
    GameObject Plane = new GameObject("Plane");
    
    Vector3 offset = new Vector3(width * 0.5f, -height * 0.5f, 0);
    
    MeshFilter filter = (MeshFilter)Plane.AddComponent(typeof(MeshFilter));
    Plane.AddComponent(typeof(MeshRenderer));
    
    Mesh mesh = new Mesh();
    mesh.name = Plane.name;

    Vector3[] vertices = new Vector3[4];
    Vector2[] uvs = new Vector2[4];
    int[] triangles = new int[ 6 ];
    
    int index = 0;
    
    for (int y = 0; y < 2; y++){
    
      for (int x = 0; x < 2; x++) {
      
        // With width -1 the offset x is -0.5, so x*width - offset.x gives 0.5 for x 0 and -0.5 for
        // x 1; the mirroring also reverses the winding compared with PlaneU.
        vertices[index] = new Vector3(x * width - offset.x, y * height + offset.y, 0);
        float xx = 1f * x; float yy = 1f * y;
        Vector2 uv = new Vector2(xx, yy);
        uvs[index] = uv;
        index++;
      }
    }
    
    index = 0;
    for (int y = 0; y < 1; y++){
    
      for (int x = 0; x < 1; x++) {
      
        triangles[index] = (y * 2) + x;
        triangles[index + 1] = ((y + 1) * 2) + x;
        triangles[index + 2] = (y * 2) + x + 1;
        triangles[index + 3] = ((y + 1) * 2) + x;
        triangles[index + 4] = ((y + 1) * 2) + x + 1;
        triangles[index + 5] = (y * 2) + x + 1;
        index += 6;
      }
    }
    
    mesh.vertices = vertices;
    mesh.uv = uvs;
    mesh.triangles = triangles;
    
    mesh.RecalculateNormals();
    mesh.RecalculateBounds();
    
    // Unlike PlaneU, no material or texture frame is set here; PlaneHelp adds them.
    filter.sharedMesh = mesh;
    
    return Plane;
  }
  
  /// <summary>
  /// Wraps PlaneSimple: assigns the material through .material, which gives this renderer its own
  /// instance, then applies frame cadr.
  /// </summary>
  public static GameObject PlaneHelp(Material mat, int cadr)
  {
  
    GameObject plane = PlaneSimple();
    plane.renderer.material = mat;
    Utilites.SetTextureCadr(plane, cadr, false);
    
    return plane;
  }
  
  /// <summary>
  /// Spawns a flying score particle at the creator's local position: tips 1 to 3 use
  /// stockFieldPlane entries 93 to 95, any other tip uses 96.
  /// </summary>
  public static void FlyScore(GameObject creator, int tip)
  {
    
    GameObject particle = null;
    
    switch(tip) {
    case 1: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[93]); break;
    case 2: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[94]); break;
    case 3: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[95]); break;
    default: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[96]); break;
    }

    particle.transform.parent = O_Level.levelTransform;
    particle.transform.localPosition = creator.transform.localPosition;
    
    particle.AddComponent("O_ParticleFlyScore");
  }

  /// <summary>
  /// Wraps a piece clone in a holder at the creator's position and gives O_PieceFly the target's
  /// transform and its local y, plus the tip.
  /// </summary>
  public static void PieceFly(GameObject creator, GameObject target, int tipPiece, int tip)
  {
    
    GameObject parent = new GameObject();

    GameObject piece = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[O_Level.SetTipPieces(tipPiece)]);
    piece.transform.parent = parent.transform;
    piece.transform.localPosition = new Vector3(0, 0, 0);
    piece.gameObject.name = "child";
    
    float y = target.transform.localPosition.y;
    
    parent.transform.parent = O_Level.level.transform;
    parent.transform.localScale = new Vector3(1, 1, 1);
    parent.transform.localPosition = creator.transform.localPosition;
    
    parent.AddComponent("O_PieceFly");
    O_PieceFly compPieceFly = parent.GetComponent("O_PieceFly") as O_PieceFly;
    compPieceFly.tip = tip;
    compPieceFly.targetY = y;
    compPieceFly.targetTr = target.transform;
    
    parent.gameObject.name = "_pieceFly";
  }  
  
  /// <summary>
  /// Spawns a splinter at the creator's position; gtip picks its source and O_PieceSplinter gets
  /// the z and scale set in each case.
  /// </summary>
  public static void ParticlePieceSplinter(GameObject creator, int gtip, int tip)
  {
    
    GameObject particle = null;
    float scale = 1;
    float z = 3;
    
    // Only gtip 1 to 4 assign a particle; any other value leaves it null and the lines below
    // throw.
    switch(gtip) {
    case 1: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[O_Level.SetTipPieces(tip)]); scale = 0.93f; z = 5f; break;
    case 2: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[(int)O_Level.SetTipBlocks(tip).x]); scale = 1f; z = 4f; break;
    case 3: particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[254]); scale = 1f; z = 6f; break;
    case 4:
      // Int Random.Range excludes 47, so one of the entries 42 to 46 is used.
      int rndTip = UnityEngine.Random.Range(42, 47);
      particle = (GameObject)Instantiate(O_Gameplay.stockFieldPlane[rndTip]);
      scale = 1f; z = 6f;  break;
    }

    particle.transform.parent = O_Level.level.transform;
    particle.transform.localPosition = creator.transform.localPosition;
    particle.AddComponent("O_PieceSplinter");
    O_PieceSplinter compPartPieceSpl = particle.GetComponent("O_PieceSplinter") as O_PieceSplinter;
    compPartPieceSpl.z = z;
    compPartPieceSpl.scale = scale;
  }
  
  /// <summary>
  /// Leaves a copy of an object behind for O_HideOb: clones it, drops the named script and its box
  /// collider, and copies its local position, rotation and x scale.
  /// </summary>
  public static void HideOb(GameObject creator, string scriptName)
  {

    float x; float y; float z;
    GameObject ob = (GameObject)Instantiate(creator);
    
    // Destroy takes effect at the end of the frame, so the clone still has both components for the
    // rest of this call.
    Destroy(ob.GetComponent(scriptName));
    Destroy(ob.GetComponent("BoxCollider"));
    ob.transform.parent = O_Gameplay.level.transform;
    
    x = creator.transform.localPosition.x;
    y = creator.transform.localPosition.y;
    z = creator.transform.localPosition.z;
    ob.transform.localPosition = new Vector3(x, y, z);
    
    // Only the x scale is read and used on all three axes, and the same value is passed to
    // O_HideOb.
    float sc = creator.transform.localScale.x;
    ob.transform.localScale = new Vector3(sc, sc, sc);
    
    x = creator.transform.localEulerAngles.x;
    y = creator.transform.localEulerAngles.y;
    z = creator.transform.localEulerAngles.z;
    ob.transform.localEulerAngles = new Vector3(x, y, z);
    
    ob.AddComponent("O_HideOb");
    O_HideOb componentO_HideOb = ob.GetComponent("O_HideOb") as O_HideOb;
    componentO_HideOb.scale = sc;
    
    ob.gameObject.name = "HideOb";
  }
  
  /// <summary>
  /// Flies a clone of model from the creator's spot toward target through O_Particles tip 7, at z
  /// 8.
  /// </summary>
  public static void FlyOb2(GameObject creator, GameObject model, GameObject target, int tip2)
  {

    float sc = 1;
    GameObject parent = new GameObject();

    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    
    // For tip2 5000 the holder stays at the scene root at scale 0.7, so the creator's local x and
    // y act as world coordinates; other values put it under the level at scale 1.
    if (tip2 == 5000) {
      sc = 0.7f;
    } else {
      parent.transform.parent = O_Gameplay.level.transform;
    }

    parent.transform.localPosition = new Vector3(x, y, +8);
    
    
    parent.gameObject.name = "a_FlyOb2";
    
    GameObject ob = (GameObject)Instantiate(model);
    // Removes the clone's O_Bonus, if any, so the flying copy does not also run as a bonus.
    if (ob.GetComponent("O_Bonus") != null) {
      Destroy(ob.GetComponent("O_Bonus"));
    }
    
    ob.transform.parent = parent.transform;
    ob.transform.localPosition = new Vector3(0, 0, 0);
    ob.gameObject.name = "child";
    
    parent.transform.localScale = new Vector3(sc, sc, sc);
    
    parent.AddComponent("O_Particles");
    O_Particles componentO_Particles = parent.GetComponent("O_Particles") as O_Particles;
    componentO_Particles.tip = 7;
    componentO_Particles.tip2 = tip2;
    componentO_Particles.target = target;
  }
  
  /// <summary>
  /// Like FlyOb2 but works in world space: the holder goes under O_Level.level at the creator's
  /// world x and y with world z 2, scale 2 and the child turned (0, 90, 90).
  /// </summary>
  public static void FlyOb3(GameObject creator, GameObject model, GameObject target, int tip2)
  {

    float sc = 2;
    GameObject parent = new GameObject();
    parent.transform.parent = O_Level.level.transform;

    float x = creator.transform.position.x;
    float y = creator.transform.position.y;
      
    parent.transform.position = new Vector3(x, y, +2);
    
    parent.gameObject.name = "a_FlyOb2";
    
    GameObject ob = (GameObject)Instantiate(model);
    
    ob.transform.parent = parent.transform;
    ob.transform.localPosition = new Vector3(0, 0, 0);
    ob.transform.localEulerAngles = new Vector3(0, 90, 90);
    ob.gameObject.name = "child";
    
    parent.transform.localScale = new Vector3(sc, sc, sc);
    
    parent.AddComponent("O_Particles");
    O_Particles componentO_Particles = parent.GetComponent("O_Particles") as O_Particles;
    componentO_Particles.tip = 7;
    componentO_Particles.tip2 = tip2;
    componentO_Particles.target = target;
  }
  
  /// <summary>
  /// Shows a points popup at the creator's local position: tip 1 uses bonus200, tip 2 bonus1000,
  /// and other tips leave particle null.
  /// </summary>
  public static void Bonus1000(GameObject creator, int tip)
  {
    
    GameObject particle = null;
    
    switch(tip) {
    case 1: particle = (GameObject)Instantiate(res.bonus200); break;
    case 2: particle = (GameObject)Instantiate(res.bonus1000); break;
    }

    particle.transform.parent = O_Level.level.transform;

    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    float z = creator.transform.localPosition.z;
    particle.transform.localPosition = new Vector3(x, y, z);
    
    // The prefab must already have O_Bonus1000; it is fetched, not added.
    O_Bonus1000 componentO_Bonus1000 = particle.GetComponent("O_Bonus1000") as O_Bonus1000;
    componentO_Bonus1000.tip = tip;
  }

  /// <summary>
  /// Spawns a sparks prefab chosen by tip, with its parent and z offset set in each case.
  /// </summary>
  public static void Sparks(GameObject creator, int tip)
  {

    GameObject sparks;
    Transform level = null;
    
    float xs = 0;
    
    float x = creator.transform.localPosition.x;
    float y = creator.transform.localPosition.y;
    float z = creator.transform.localPosition.z;
    
    // Tip 3 at creator local (1, 2, 0) gives (1, 2, 10) under the level; cases with a null parent
    // use the creator's world position, because at the root local and world coordinates coincide.
    switch(tip) {
    case 1: sparks = res.sparksRainbow; level = O_Gameplay.level.transform; z = z + 3; break;
    case 2: sparks = res.sparks; level = O_Gameplay.level.transform; break;
    case 3: sparks = res.sparksLeaf; level = O_Gameplay.level.transform; z = z + 10; break;
    case 4: sparks = res.sparksFlower; level = O_Gameplay.level.transform; z = z + 10; break;
    case 5: sparks = res.sparksClover; level = O_Gameplay.level.transform; z = z + 10; break;
    case 6: sparks = res.sparksMana; z = z + 10; break;
    // Tip 10 keeps the creator's local coordinates but places at the root, shifted 0.2 toward
    // negative x.
    case 10: sparks = res.sparks2; level = null; xs = -0.2f; break;
    case 100: sparks = res.sparks2; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z; break;
    case 101: sparks = res.sparksLeafGreen; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
    case 102: sparks = res.sparksDew; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
    case 103: sparks = res.sparksSnowFlake; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
    case 104: sparks = res.sparksSplash; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+4; break;
    case 105: sparks = res.sparks3; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z; break;
    case 106: sparks = res.sparks4; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z; break;
    
    case 301: sparks = res.sparksFeather; level = O_Gameplay.level.transform; z = z + 10; break;
    // This one parents to the menu's back object instead of the level.
    case 302: sparks = res.sparksEffigy; level = O_Menu.back.transform; z = z + 10; break;
    case 303: sparks = res.sparksWood; level = O_Gameplay.level.transform; z = z + 10; break;
    case 304: sparks = res.sparksMishroom; level = O_Gameplay.level.transform; z = z + 10; break;
    case 305: sparks = res.sparksSmoke; level = O_Gameplay.level.transform; z = z + 10; break;
    
    case 203: sparks = res.sparksMD3; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
    case 207: sparks = res.sparksMD7; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
    case 211: sparks = res.sparksMD11; level = null; x = creator.transform.position.x; y = creator.transform.position.y; z = creator.transform.position.z+2; break;
      
    // Unknown tips fall back to sparks2 under the level at the creator's local position.
    default: sparks = res.sparks2; level = O_Gameplay.level.transform; break;
    }

    GameObject temp = (GameObject)Instantiate(sparks);
    temp.transform.parent = level;
   
    temp.transform.localPosition = new Vector3(x + xs, y, z);
  }

  /// <summary>
  /// Places a blast effect under O_Level.level at the creator's local position; tip is not read.
  /// </summary>
  public static void Blast(GameObject creator, int tip)
  {

    GameObject temp = (GameObject)Instantiate(res.blast);
    temp.transform.parent = O_Level.level.transform;
    temp.transform.localPosition = creator.transform.localPosition;
  }
  
  // firework
  //----------------------
  
  public static void Firework(int tip)
  {
    
    GameObject temp = (GameObject)Instantiate(res.sparksTrail2);
    temp.AddComponent("O_Firework");
  }
}
