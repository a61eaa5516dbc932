using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example (the engine's part) with a PlayerPrefs file of its own, and plays its commands.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	/// <summary>Starts the example on the given saved PlayerPrefs ("key=value" lines).</summary>
	protected void Start(string savedPrefs = "")
	{
		File.WriteAllText(prefs, savedPrefs);
		Example.Start(prefs, _ => { });
	}

	public void Dispose() => File.Delete(prefs);

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Example.Run(command);
	}

	/// <summary>From the menu's first screen: Play, Area 1, Level 1.</summary>
	protected static void ToLevel1() => Run("tap 312 540", "tap 636 540", "tap 312 540");

	protected static bool Shows(string text) => Host.Drawn.Any(d => d.Text == text);

	protected static LevelAction Level => Camera.main.GetComponent<LevelAction>();
	protected static SwipeDetector Swipe => Camera.main.GetComponent<SwipeDetector>();
	protected static float ScreensY => GameObject.Find("Screens").transform.position.y;
}
