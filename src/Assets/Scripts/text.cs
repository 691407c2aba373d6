/*
 * Reads the language's Text.plist into static hashtables and sets the Windows window title from
 * its Tips table. Load parses only on its first call.
 */
using UnityEngine;
using System.Collections;

public class text : MonoBehaviour
{
  public static Hashtable textHash = null;
  public static Hashtable tips;
  public static bool load = false;
  public static string pathToTextFile;

  /// <summary>
  /// Reload relies on Load having created textHash. Load rebuilds the path on every call, so it
  /// picks up a new O_Menu.language.
  /// </summary>
  public static void Reload()
  {
    PListSerializer.LoadPlistFromFile(pathToTextFile, textHash);
    tips = new Hashtable();
    tips = (Hashtable)textHash["Tips"];
  }

  public static void Load()
  {
    pathToTextFile = O_Menu.pathApplicationData + "/Load/Language/" + O_Menu.language + "/Text.plist";
    if (!load)
    {
      load = true;
      textHash = new Hashtable();
      PListSerializer.LoadPlistFromFile(pathToTextFile, textHash);
      tips = new Hashtable();
      tips = (Hashtable)textHash["Tips"];
      text.SetWindowTitle();
    }
  }

  public static void SetWindowTitle() //устанавливаем название окна под нужный язык
  {
    switch (Application.platform)
    {
      case RuntimePlatform.WindowsPlayer:
        WinAPI.InitVar("          ");
        WinAPI.SetTitle((string)tips["Title"]);
        break;
    }
  }
}
