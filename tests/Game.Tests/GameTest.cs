using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: the game's statics as they were at load, an empty engine, its own config folder.
public abstract class GameTest : IDisposable
{
	static List<KeyValuePair<FieldInfo, object>> statics;
	protected readonly string config = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter output = new StringWriter();

	protected GameTest() { FreshStart(); }

	// A new run of the game on the same config folder.
	protected void FreshStart()
	{
		RestoreStatics();
		Engine.Reset();
		Engine.log = output;
		PathUtils.appPath = AppContext.BaseDirectory.TrimEnd('/');
		PathUtils.configPath = config;
	}

	public void Dispose()
	{
		if (Directory.Exists(config)) Directory.Delete(config, true);
	}

	static void RestoreStatics()
	{
		if (statics == null) {
			statics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Assembly a in new[] { typeof(O_Menu).Assembly, typeof(CallNativeCode).Assembly })
				foreach (Type t in a.GetTypes()) {
					if (t.ContainsGenericParameters) continue;
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
				}
		}
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is Hashtable) return new Hashtable((Hashtable)v);
		if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		if (v is IDictionary && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	// The game from its first scene, driven as the host drives it.
	protected static void StartGame() { Program.Start(); }
	protected static void Do(params string[] lines) { foreach (string l in lines) Program.Do(l); }

	// From the first scene past the intro (skipped with its close button) to the menu.
	protected static void StartToMenu()
	{
		StartGame();
		Do("wait 4", "click bClose", "wait 3");
	}

	// The first player, created on the new-player screen.
	protected static void StartWithPlayer(string name)
	{
		StartToMenu();
		Do("type " + name, "key Return");
	}

	// A player whose save already stands at that adventure level (past the pay wall above 11, by the test's
	// own set-up) opens the adventure map.
	protected static void MapAtLevel(int level, int difficulty)
	{
		StartWithPlayer("Anna");
		Player.adventureCurrentLevel = level;
		Player.adventureDifficulty = difficulty;
		Do("click bAdventure");
	}

	protected Hashtable Plist(string path)
	{
		Hashtable h = new Hashtable();
		PListSerializer.LoadPlistFromFile(config + "/" + path, h);
		return h;
	}

	protected static GameObject Table(string name) { return GameObject.Find("/_Menu/" + name); }
	protected static string Shown(string table, string child)
	{
		GameObject t = Table(table);
		return t == null ? null : Text(t.transform.Find(child).gameObject);
	}

	protected static string Text(GameObject g)
	{
		TextMesh t = g.GetComponent<TextMesh>();
		return t == null ? null : t.text;
	}
}
