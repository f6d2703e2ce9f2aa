// The start: a console program that does the Unity player's part. It registers this game's scenes and prefabs,
// starts CI_LOGO, runs the player loop and reads the player's input from standard input, one command a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The save folder comes from the first argument, else the RADIOHAMMER_SAVE variable, else
		// ".radiohammer" under the user's home folder.
		string saveFolder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("RADIOHAMMER_SAVE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".radiohammer");
		Game.Setup(Path.Combine(saveFolder, "PlayerPrefs.txt"));
		Game.Start();
		string line;
		// Stops at end of input or once a command has quit; Quit below then runs only when input
		// ran out first, so the quit steps never run twice.
		while (!UnityPlayer.QuitRequested && (line = Console.ReadLine()) != null)
			Run(line);
		if (!UnityPlayer.QuitRequested) Quit();
		return 0;
	}

	// The player leaves the game as a phone closes it: pause, focus lost, quit.
	static void Quit()
	{
		UnityPlayer.Pause(true);
		UnityPlayer.Focus(false);
		UnityPlayer.Quit();
	}

	// One command: wait SECONDS, tap [PATH], item, click PATH, drag PATH PIXELS, key NAME, show, quit.
	public static void Run(string line)
	{
		// At most two parts, the command word and the rest, so a path keeps its spaces.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
			// Parsed with the invariant culture, so "0.5" reads the same on every locale; a
			// missing or malformed number throws.
			case "wait": UnityPlayer.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "tap":
				if (arg == null) UnityPlayer.Touch(new Vector2(0, -1000));
				else if (Find(arg) is GameObject target) UnityPlayer.TapObject(target);
				UnityPlayer.Frame();
				break;
			case "item":
				if (GameObject.FindWithTag("GameItem") is GameObject box) UnityPlayer.TapObject(box);
				UnityPlayer.Frame();
				break;
			case "click":
				if (Find(arg) is GameObject button) UnityPlayer.Click(button);
				UnityPlayer.Frame();
				break;
			case "drag":
				// PIXELS is after the last space, so "drag Panel/Scroll Bar 40" drags
				// "Panel/Scroll Bar" by 40.
				int cut = arg == null ? -1 : arg.LastIndexOf(' ');
				if (cut < 0) { Console.WriteLine("drag needs PATH PIXELS"); break; }
				if (Find(arg.Substring(0, cut)) is GameObject dragged)
					dragged.SendMessage("OnDrag", new Vector2(0, float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture)), SendMessageOptions.DontRequireReceiver);
				UnityPlayer.Frame();
				break;
			case "key": UnityPlayer.Key(Enum.Parse<KeyCode>(arg, true)); UnityPlayer.Frame(); break;
			case "show": Console.WriteLine(Show()); break;
			case "quit": Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static GameObject Find(string path)
	{
		var go = GameObject.Find(path);
		if (go == null) Console.WriteLine("no object " + path);
		return go;
	}

	// The screen as the renderer stand-in shows it: the text of every visible label, and where sliders stand.
	public static string Show()
	{
		var shown = UnityPlayer.AllObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.enabled);
		// Empty labels and other components give null and are dropped below; a slider at 0.42
		// prints as "42%", prefixed by its parent's name when it has one.
		var lines = shown.Select(c => c is UILabel l && l.text != "" ? l.name + ": " + l.text
			: c is UISlider s ? (s.transform.parent != null ? s.transform.parent.name + "/" : "") + s.name + ": " + (int)System.Math.Round(s.sliderValue * 100) + "%" : null);
		return "[" + UnityPlayer.LoadedScene + "]\n" + string.Join("\n", lines.Where(x => x != null));
	}
}
