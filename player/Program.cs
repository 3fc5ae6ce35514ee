// The stand-in Unity player: registers a builder for each scene, loads the scene named on the command line and runs typed commands.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Entry point of the player. It builds the first scene, then reads commands from standard input
/// and prints what each one returns.
/// </summary>
public static class Player
{
	public static void Main(string[] args)
	{
		// With no argument the player opens the Notice scene. The loop ends at end of input or
		// once Engine.quit is set.
		Start(args.Length > 0 ? args[0] : "Notice");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Do(line));
	}

	public static void Start(string scene)
	{
		// All three Register calls must come before LoadLevelNow, which looks the scene name up
		// among them.
		BetScenes.Register();
		CameraScenes.Register();
		GameScenes.Register();
		Engine.LoadLevelNow(scene);
		Engine.RunFrame();
	}

	// Runs one command, then the first frame of a scene that it loaded, as Unity shows a scene only after its first frame; returns what it prints.
	public static string Do(string line)
	{
		string shown = Run(line);
		while (Engine.loaded) Engine.RunFrame();
		return shown;
	}

	static string Run(string line)
	{
		// Splits the command on spaces. A blank line returns an empty string.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		// Every command except wait, key and show resolves its second word as an object name. For
		// click, an optional third word picks the Nth match, and it must be an integer or
		// int.Parse throws.
		GameObject target = w.Length > 1 && w[0] != "wait" && w[0] != "key" && w[0] != "show" ? Find(w[1], w[0] == "click" && w.Length > 2 ? int.Parse(w[2]) : 1) : null;
		switch (w[0])
		{
			case "click":
				if (target == null) return "";
				Collider collider = target.GetComponent<Collider>();
				// A disabled collider refuses the click, and the refusal is logged as an error.
				if (collider != null && !collider.enabled) { Engine.errors.Add("not touchable: " + w[1]); Console.Error.WriteLine("not touchable: " + w[1]); return ""; }
				target.SendMessage("OnClick");
				Engine.RunFrame();
				return "";
			case "type":
				// Keeps everything after the first space following the name. "type InputID ab cd"
				// stores "ab cd".
				if (target != null) target.GetComponent<UIInput>().value = Regex.Match(line, @"^\s*type\s+\S+\s?(.*)$").Groups[1].Value;
				return "";
			case "key":
				Engine.PressKey(w[1]);
				Engine.RunFrame();
				return "";
			case "drag":
				if (target == null) return "";
				// Moves the target by the given x and y offsets.
				target.transform.localPosition += new Vector3(Number(w[2]), Number(w[3]), 0);
				Engine.RunFrame();
				return "";
			case "wait":
				Engine.RunSeconds(Number(w[1]));
				return "";
			case "show":
				return Show(w.Length > 1 ? Find(w[1], 1) : null);
		}
		Console.Error.WriteLine("unknown command: " + w[0]);
		return "";
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The Nth active object of that name, in creation order.
	static GameObject Find(string name, int n)
	{
		// Each match lowers n, and the object is returned when n reaches 0. With n = 2 the first
		// match is skipped. With n of 0 or below nothing matches, so an error is logged and null
		// returned.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.name == name && --n == 0) return t.gameObject;
		Engine.errors.Add("no active object " + name);
		Console.Error.WriteLine("no active object " + name);
		return null;
	}

	static string Show(GameObject under)
	{
		StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			Transform t = label.transform;
			while (under != null && t != null && t != under.transform) t = t.parent;
			if (t == null || !label.enabled) continue;
			// Collapses runs of whitespace, so a multi-line label prints on one line.
			sb.Append(label.name + ": " + Regex.Replace(label.text ?? "", @"\s+", " ").Trim());
			// Partly transparent labels get their alpha with two decimals, so 0.5 prints as
			// "(alpha 0.50)".
			if (label.alpha < 1) sb.Append(" (alpha " + label.alpha.ToString("0.00", CultureInfo.InvariantCulture) + ")");
			sb.Append('\n');
		}
		return sb.ToString();
	}
}
