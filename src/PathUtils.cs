using System;
using System.IO;

public static class PathUtils
{
	// When set (tests, the host), these are returned instead of the defaults.
	public static string appPath;
	public static string configPath;

	// The folder that holds Load/: on a PC build the folder of the executable.
	public static string GetAppPath()
	{
		if (PathUtils.appPath != null) {
			return PathUtils.appPath;
		}
		return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
	}

	// The per-user writable folder for Config.plist, profiles and scores.
	public static string GetPathConfig()
	{
		if (PathUtils.configPath != null) {
			return PathUtils.configPath;
		}
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MagicAdventure");
	}
}
