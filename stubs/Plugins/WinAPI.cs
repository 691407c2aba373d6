// Stands in for WinAPI, the game's Windows wrapper (user32) that sets the title of the player's window.
// Here the title is kept in a field and printed.
using System;

public static class WinAPI
{
	public static string title = "";

	// The real one readied its buffers; nothing to do here.
	public static void InitVar(string s)
	{
	}

	public static void SetTitle(string newTitle)
	{
		title = newTitle;
		UnityEngine.Debug.Log("WinAPI.SetTitle(" + newTitle + ")");
	}
}
