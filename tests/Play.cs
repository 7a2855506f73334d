using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game from the start through the example's own scenes and commands.</summary>
static class Play
{
	public static StringWriter Log;

	public static void Start()
	{
		Log = new StringWriter();
		Console.SetOut(Log);
		Scenes.Start();
	}

	/// <summary>Each command runs one or more frames; a command the example refuses fails the test.</summary>
	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			int before = Log.ToString().Length;
			Program.Run(command);
			Assert.DoesNotContain("error: ", Log.ToString().Substring(before));
		}
	}

	public static void StartScreen()
	{
		Start();
		Run("wait 2.5");
	}

	public static void Level(int number)
	{
		StartScreen();
		Run("press StartGame PlayButtonPressed", "wait 1", "press LevelSelection LevelSelected " + number, "wait 0.1");
	}

	public static bool Shown(string screen)
	{
		return GameObject.Find("GUI").transform.Find(screen).gameObject.activeSelf;
	}

	public static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	public static bool Playing(string clip)
	{
		foreach (AudioSource source in GameObject.Find("GUI").GetComponentsInChildren<AudioSource>())
			if (source.clip.name == clip && source.isPlaying) return true;
		return false;
	}

	/// <summary>Takes every bed of the level and the GardenbedView plot through the four tools.</summary>
	public static void FinishAllBeds(params int[] beds)
	{
		for (int stage = 0; stage < 4; stage++)
		{
			foreach (int bed in beds) Run("trigger enter gardenBed_" + bed + " state_" + stage);
			Run("trigger stay Gardenbed state_" + stage, "wait 2.1");
		}
	}
}
