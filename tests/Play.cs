using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its commands, as a player does, from a fresh start and empty prefs.</summary>
public abstract class Play
{
	/// <summary>What the game wrote.</summary>
	protected readonly StringWriter output = new StringWriter();

	protected Play () { Program.Setup(); PlayerPrefs.DeleteAll(); Console.SetOut(output); }

	protected static void Boot (int scene, params string[] lines) { Engine.Boot(scene); Do(lines); }
	protected static void Do (params string[] lines) { foreach (string line in lines) Program.Run(line); }
	protected static GameObject Obj (string name) => Engine.Objects.First(o => o.name == name);
	protected static bool Shown (string name) => GameObject.Find(name) != null;
	protected static string Text (string name) => Obj(name).GetComponent<Text>().text;
	protected static Vector3 At (string name) => Obj(name).transform.position;

	/// <summary>Level n of the mission scene, with the boat picked in the menu.</summary>
	protected static void Mission (int level, int boat = 0)
	{
		if (boat > 0) PlayerPrefs.SetInt("boat", boat);
		Boot(1, "click LevelController GamePlay " + level, "frames 1");
	}

	/// <summary>The boat terrain with the boat picked in the menu, one frame in.</summary>
	protected static void Roam (int boat)
	{
		PlayerPrefs.SetInt("boat", boat);
		Boot(1, "click SceneSelection BoatTerrain", "frames 2");
	}

	protected static void Near (Vector3 expected, Vector3 actual, float tolerance = 0.05f) =>
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", got " + actual);

	/// <summary>Passes both course markers, revealing the parking spot.</summary>
	protected static void PassMarkers () => Do("enter Boat1 Plane", "frames 1", "enter Boat1 Plane", "frames 1");
}
