using System;
using UnityEngine;

// Plays the host's part for one session of the game, as a player would: Play on the main menu,
// level 1 on the level selection, the loading scene, then every parking point of level 1 until the
// level-complete dialog.
Scenes.Register ();
Engine.Load (0);
Engine.Run (1);
Player.Find<MainMenuScript> ().PlayBtnClicked ();
Engine.Run (1);
Engine.Tap (Scenes.LevelPicture (0));
Engine.Run (1);
Console.WriteLine ("Scene: " + Application.loadedLevelName);
Player.StartLevel ();
while (Player.NextPoint () != null)
	Player.Park ();
Engine.Run (6.5f);
Console.WriteLine ("Level complete dialog shown: " + Player.Find<GameCompleteScript> ().levelcomp.activeSelf);
Console.WriteLine ("Score: " + PlayerPrefs.GetInt ("score"));
Console.WriteLine ("UnLockedLevels: " + PlayerPrefs.GetInt ("UnLockedLevels"));
Console.WriteLine ("LevelNo: " + PlayerPrefs.GetInt ("LevelNo"));
