// The start: the host's part that Unity would do. It builds the scene (GameScene), then reads
// commands from standard input, one a line, standing for the player's taps and keys, and runs one
// frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line, Console.Out);
		// Unity writes the prefs to disk when the application quits.
		PlayerPrefs.Save ();
	}

	/// <summary>The scene loads and its first frame runs, as before the player can touch anything.</summary>
	public static void Start ()
	{
		Host.Load (GameScene.Build);
		Host.Frame ();
	}

	/// <summary>
	/// click NAME, tap NAME, key KEY, wait SECONDS, touch A B [enter|stay|exit], show.
	/// </summary>
	public static void Run (string line, TextWriter output)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var name = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			var button = FindButton (name);
			// Unity's UI logs a listener's exception, as the host does a script callback's, and the game goes on.
			if (button == null) output.WriteLine ("no active, enabled button " + name);
			else try { button.onClick.Invoke (); } catch (Exception e) { Host.Log (button, "onClick", e); }
			break;
		case "tap":
			var target = GameObject.Find (name);
			if (target == null) output.WriteLine ("no active object " + name);
			else if (!Host.Tap (target)) output.WriteLine (name + ": its touch box is off");
			break;
		case "key":
			if (Enum.TryParse (name, out KeyCode key)) Host.PressKey (key);
			else output.WriteLine ("unknown key " + name);
			break;
		case "wait":
			if (float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Host.Run (seconds);
			else output.WriteLine ("wait needs seconds, not " + name);
			break;
		case "touch":
			var a = GameObject.Find (name);
			var b = words.Length > 2 ? GameObject.Find (words[2]) : null;
			var phase = words.Length > 3 ? words[3] : "enter";
			if (a == null || b == null) output.WriteLine ("no active object " + (a == null ? name : words.Length > 2 ? words[2] : "(second name)"));
			else if (phase != "enter" && phase != "stay" && phase != "exit") output.WriteLine ("unknown phase " + phase);
			else if (!Host.Touch (a, b, char.ToUpper (phase[0]) + phase.Substring (1)))
				output.WriteLine ("no contact: " + (Time.timeScale == 0f ? "time is frozen" : "a collider is off or missing"));
			break;
		case "show":
			Show (output);
			break;
		default:
			output.WriteLine ("unknown command " + words[0]);
			break;
		}
		Host.Frame ();
	}

	static Button FindButton (string name)
	{
		foreach (var go in Host.Objects) {
			var button = go.GetComponent<Button> ();
			if (go.name == name && go.activeInHierarchy && button != null && button.enabled) return button;
		}
		return null;
	}

	/// <summary>The active texts, the images that are partly filled or show a sprite, the playing sounds and the time scale.</summary>
	static void Show (TextWriter output)
	{
		var sounds = new List<string> ();
		foreach (var go in Host.Objects) {
			if (!go.activeInHierarchy) continue;
			var text = go.GetComponent<Text> ();
			if (text != null) output.WriteLine (go.name + ": " + text.text);
			var image = go.GetComponent<Image> ();
			if (image != null && (image.fillAmount < 1 || image.sprite != null))
				output.WriteLine (go.name + ": fill " + image.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture) + (image.sprite != null ? ", sprite " + image.sprite.name : ""));
			foreach (var source in go.GetComponents<AudioSource> ())
				if (source.isPlaying) sounds.Add (source.clip != null ? source.clip.name : go.name);
		}
		output.WriteLine ("playing: " + string.Join (", ", sounds));
		output.WriteLine ("time scale: " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
	}
}
