using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example joins it: its scenes and its typed commands, on a fresh engine state.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Engine.Quit = false;
		Console.SetOut(log);
		Program.Start();
	}

	/// <summary>Loads the scene of that build index and runs its first frame.</summary>
	protected void Open(int scene)
	{
		Engine.Load(scene);
		Do("wait 0.02");
	}

	/// <summary>Types the commands into the example; returns what it printed, a line each.</summary>
	protected string[] Do(params string[] commands)
	{
		log.GetStringBuilder().Clear();
		foreach (var command in commands)
			Program.Do(command);
		return log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>Checks what one command printed, in any order, against the lines given.</summary>
	protected void Changes(string command, params string[] expected)
	{
		Assert.Equal(expected.OrderBy(line => line), Do(command).OrderBy(line => line));
	}

	/// <summary>Runs a 4 s loading bar: no ad before 40%, then the ad, then the scene loads.</summary>
	protected void LoadsPastFortyPercent(string ad, string scene)
	{
		Assert.DoesNotContain(ad, Do("wait 1.5"));
		var loaded = Do("wait 3");
		Assert.Contains(ad, loaded);
		Assert.Contains("scene " + scene, loaded);
	}

	protected static bool Shown(string name)
	{
		return Program.Named(name).activeSelf;
	}

	protected static Transform Place(string name)
	{
		return Program.Named(name).transform;
	}

	protected static T Script<T>(string name) where T : Component
	{
		return Program.Named(name).GetComponent<T>();
	}
}
