using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and statics with the log captured, and fails if a
/// script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		GameFinish.rate_us = false;
		checkObstackle.done = false;
		EVP.VehicleStandardInput.controls = 0;
		RewardedVideoHandler.instance.loaded = false;
		Scenes.Register ();
	}

	public void Dispose () => Assert.DoesNotContain ("Exception:", Log);

	protected string Log => log.ToString ();
	protected static string Scene => Application.loadedLevelName;
	protected static T Find<T> () => Player.Find<T> ();
	protected static GameObject Obj (string name) => GameObject.Find (name);

	protected static void Load (string scene)
	{
		Engine.Load (scene);
		Engine.Step ();
	}

	/// <summary>The gameplay scene at the given level, started as a player sees it.</summary>
	protected static GameController Play (int level, bool start = true)
	{
		PlayerPrefs.SetInt ("LevelNo", level);
		PlayerPrefs.SetInt ("UnLockedLevels", level);
		Load ("GamePlay");
		if (start)
			Player.StartLevel ();
		return Find<GameController> ();
	}

	protected int Count (string text) => Log.Split (text).Length - 1;
}
