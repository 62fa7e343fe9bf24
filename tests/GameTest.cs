using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, from fresh PlayerPrefs and the scripts' statics as
/// they were before any run, and drives it with the start's own commands. A script's exception
/// fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly Dictionary<FieldInfo, object> statics = typeof(GameController).Assembly.GetTypes()
		.Where(t => t.Namespace == null)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		foreach (var field in statics) field.Key.SetValue(null, field.Value);
		Screen.width = 1280;
		Screen.height = 720;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.True(Host.Errors.Count == 0, output.ToString());
	}

	protected static void Begin(int gold = 0)
	{
		if (gold > 0) PlayerPrefs.SetInt("allgold", gold);
		Program.Start();
	}

	protected void Run(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command, output);
	}

	/// <summary>The first run: Play, Go, and the how-to screen's Yes.</summary>
	protected void Play() => Run("click Play", "click Go", "click YesHow");

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name) => Find(name).GetComponent<Text>().text;

	protected static Image Image(string name) => Find(name).GetComponent<Image>();

	protected static string[] Playing()
	{
		var shown = new StringWriter();
		Program.Run("show", shown);
		return shown.ToString().Split('\n').First(l => l.StartsWith("playing:")).Substring(8).Trim().Split(", ");
	}

	/// <summary>Runs frames until an active object of that name is there, and one more for its Start.</summary>
	protected static GameObject WaitFor(string name)
	{
		for (int i = 0; i < 2000 && Find(name) == null; i++) Host.Frame();
		Host.Frame();
		return Find(name);
	}

	/// <summary>The sword: the enemy (or the slashed one, for a type with no "hit" case) enters the "hit" zone, then the enemy meets the live sword box.</summary>
	protected void Kill(string enemy, string slashed = null) => Run($"touch {slashed ?? enemy} HitZone", $"touch {enemy} Sword");

	/// <summary>Waits for the darts meter to empty, then taps the darts box.</summary>
	protected void Throw()
	{
		for (int i = 0; i < 1000 && !PlayerController.clickdarts; i++) Host.Frame();
		Run("tap DartsControl");
	}

	/// <summary>The enemy's slashes until the health bar is empty, a revive takes the enemy away, or the game is over.</summary>
	protected void Hurt(string enemy = "Enemy3(Clone)")
	{
		var attacker = WaitFor(enemy);
		while (HealthIm.cooldown.fillAmount > 0 && attacker.activeInHierarchy && !PlayerController.isGameover) Run($"touch {enemy} SlashZone");
	}
}
