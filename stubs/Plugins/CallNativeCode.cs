// Stands in for CallNativeCode, the bridge to the native iOS plug-in (Big Fish Games SDK: ads, dashboard,
// purchases, rating; Flurry analytics FA_*; Game Center GC_*; activity spinner; wallpaper saving).
// Each action prints one line. The answers are: not purchased, not subscribed, not rated, BFG modules
// inactive, no build version (""). Only a test may change them through the public fields below; nothing
// in the game sets them. The queries print nothing: the game polls some of them every frame.
using System;

public static class CallNativeCode
{
	public static bool purchased = false;
	public static bool subscribed = false;
	public static bool rated = false;
	public static bool modulesActive = false;
	public static string buildVersion = "";

	static void Print(string call)
	{
		UnityEngine.Debug.Log("CallNativeCode." + call);
	}

	// answers
	public static bool AppAlreadyPurchased() { return purchased; }
	public static bool AppAlreadySubscription() { return subscribed; }
	public static bool AppAlreadyRated() { return rated; }
	public static bool bfgModulesIsActive() { return modulesActive; }
	public static string GetBuildVersion() { return buildVersion; }

	// native buttons
	public static void bBuyNow() { Print("bBuyNow()"); }
	public static void bAlreadyPaid() { Print("bAlreadyPaid()"); }
	public static void biSplash() { Print("biSplash()"); }
	public static void bMoreGames() { Print("bMoreGames()"); }
	public static void bRateItNow() { Print("bRateItNow()"); }
	public static void bTellaFriend() { Print("bTellaFriend()"); }

	// Flurry analytics
	public static void FA_StartGame() { Print("FA_StartGame()"); }
	public static void FA_EndGame() { Print("FA_EndGame()"); }

	public static void FA_StartLevel(string gameMode, int gameType, uint episode, uint level)
	{
		Print("FA_StartLevel(" + gameMode + ", " + gameType + ", " + episode + ", " + level + ")");
	}

	public static void FA_EndLevel(string gameMode, int gameType, uint episode, uint level)
	{
		Print("FA_EndLevel(" + gameMode + ", " + gameType + ", " + episode + ", " + level + ")");
	}

	public static void FA_SkipMiniGame(string gameMode, int gameType, uint episode, uint level)
	{
		Print("FA_SkipMiniGame(" + gameMode + ", " + gameType + ", " + episode + ", " + level + ")");
	}

	public static void FA_ReportingEvent(string eventName, string paramName, string paramValue)
	{
		Print("FA_ReportingEvent(" + eventName + ", " + paramName + ", " + paramValue + ")");
	}

	// Game Center
	public static void GC_SendAchievements(string achievementId, int percent)
	{
		Print("GC_SendAchievements(" + achievementId + ", " + percent + ")");
	}

	public static void GC_SendLeaderboard(string leaderboardId, ulong score)
	{
		Print("GC_SendLeaderboard(" + leaderboardId + ", " + score + ")");
	}

	public static void GC_ShowAchievements() { Print("GC_ShowAchievements()"); }
	public static void GC_ShowLeaderboard(string leaderboardId) { Print("GC_ShowLeaderboard(" + leaderboardId + ")"); }
	public static void GC_ResetAchievements() { Print("GC_ResetAchievements()"); }

	// Big Fish Games SDK
	public static void ShowAds() { Print("ShowAds()"); }
	public static void HideAds() { Print("HideAds()"); }
	public static void ShowDashboard() { Print("ShowDashboard()"); }

	// other native views
	public static void ShowIndicatorView() { Print("ShowIndicatorView()"); }
	public static void HideIndicatorView() { Print("HideIndicatorView()"); }
	public static void OpenURL(string key) { Print("OpenURL(" + key + ")"); }
	public static void setWallpaper(string name) { Print("setWallpaper(" + name + ")"); }
}
