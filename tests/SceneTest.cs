using System;
using UnityEngine;
using Xunit;
using static System.FormattableString;

// The engine stand-in is one static world: one test at a time, each on a freshly loaded scene and a new device.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Scene.Load ();
	}

	protected static void Do (params string[] lines)
	{
		foreach (var line in lines) Program.Do (line);
	}

	protected static T Get<T> (string name) where T : class => Program.Find (name).GetComponent<T> ();
	protected static bool Active (string name) => Program.Find (name).activeSelf;
	protected static string Clip (string name) => Get<Animation> (name).playing;

	protected static void PlayerNear (string name, float dx)
	{
		var p = Program.Find (name).transform.position;
		Do (Invariant ($"player {p.x + dx} {p.z}"));
	}

	// Runs frames until the level has run for t seconds.
	protected static void At (double t)
	{
		while (Time.timeSinceLevelLoad < t - 1e-3) Engine.Frame ();
	}

	protected static bool Until (Func<bool> condition, double seconds)
	{
		for (double t = 0; t < seconds && !condition (); t += Engine.frame) Engine.Frame ();
		return condition ();
	}
}
