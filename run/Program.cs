// The host example: plays the Unity player's part. It loads the first scene and runs frames; each line of
// standard input is one input, and after each line it prints the screen.
//   click NAME      the mouse points at the object and the left button is pressed
//   key KEY[+KEY]   keys pressed (Unity KeyCode names; all but the last are held), e.g. key LeftAlt+F4
//   type TEXT       typed text
//   gui LABEL       a GUI control pressed by its label
//   cell X Y        the mouse points at that cell of a match-3 field and the button is pressed
//   wait SECONDS    time passes
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Program
{
	public const float settle = 1.5f;

	public static void Main(string[] args)
	{
		if (args.Length > 0) PathUtils.configPath = args[0];
		Start();
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Do(line);
			Console.Write(Screen());
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("_Loading");
	}

	public static void Do(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		float wait = settle;
		switch (words[0]) {
			case "click":
				GameObject target = Button(arg);
				if (target == null) Console.WriteLine("(no " + arg + " on the screen)");
				Input.Click(target, 0);
				break;
			case "key":
				string[] keys = arg.Split('+');
				for (int i = 0; i < keys.Length - 1; i++) Input.HoldKey(Key(keys[i]), true);
				Input.PressKey(Key(keys[keys.Length - 1]));
				Engine.Tick();
				for (int i = 0; i < keys.Length - 1; i++) Input.HoldKey(Key(keys[i]), false);
				break;
			case "cell":
				string[] xy = arg.Split(' ');
				Input.Click(O_Level.fieldPlane[int.Parse(xy[0]), int.Parse(xy[1])], 0);
				break;
			case "type": Input.Type(arg); break;
			case "gui": Input.PressControl(arg); break;
			case "wait": wait = float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture); break;
			default: Console.WriteLine("(unknown input: " + line + ")"); return;
		}
		Engine.Run(wait);
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	// The shown object of that name that a click can hit (it has an enabled collider).
	public static GameObject Button(string name)
	{
		GameObject any = null;
		foreach (GameObject g in Engine.Objects) {
			if (g.name != name || !Shown(g)) continue;
			Collider c = g.GetComponent<Collider>();
			if (c != null && c.enabled && Seen(g)) return g;
			if (any == null) any = g;
		}
		return any;
	}

	public static bool Shown(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent)
			if (!t.gameObject.active) return false;
		return true;
	}

	// A text is seen when its renderer is on and neither it nor a parent is scaled to nothing.
	static bool Seen(GameObject g)
	{
		Renderer r = g.GetComponent<Renderer>();
		if (r != null && !r.enabled) return false;
		for (Transform t = g.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0) return false;
		return true;
	}

	// The match-3 field by rows: what stands in each cell (O_Level.fieldDim2: pieces below 100, bonuses, artefacts), * under ice.
	static void Field(StringBuilder s)
	{
		for (int y = 0; y < 40; y++) {
			StringBuilder row = new StringBuilder();
			bool any = false;
			for (int x = 0; x < 40; x++) {
				if (!O_Level.fieldPlane[x, y]) { row.Append("    "); continue; }
				any = true;
				row.Append((O_Level.fieldDim2[x, y] + (O_Level.fieldDim3[x, y] > 0 ? "*" : "")).PadLeft(4));
			}
			if (any) s.Append("  field y" + y + ":" + row.ToString().TrimEnd() + "\n");
		}
	}

	// The active scenes, menu tables and level objects, then the texts of the active objects and the GUI.
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		List<string> shown = new List<string>();
		foreach (GameObject g in Engine.Objects) {
			Transform p = g.transform.parent;
			bool scene = p == null && g.name.StartsWith("_") && g.name != "_Menu" && g.name != "_Gameplay";
			bool table = p != null && p.parent == null && (p.name == "_Menu" && g.name.StartsWith("M_") || p.name == "_Gameplay" && g.name.StartsWith("Level"));
			if ((scene || table) && Shown(g)) shown.Add(g.name);
		}
		s.Append("[" + string.Join(" ", shown.ToArray()) + "]\n");
		foreach (GameObject g in Engine.Objects) {
			TextMesh t = g.GetComponent<TextMesh>();
			if (t != null && t.text != null && t.text.Length > 0 && Shown(g) && Seen(g))
				s.Append("  " + g.name + ": " + t.text.Replace("\n", " ") + "\n");
		}
		foreach (string d in GUI.drawn) s.Append("  (gui) " + d + "\n");
		if (O_Level.level && Shown(O_Level.level)) Field(s);
		return s.ToString();
	}
}
