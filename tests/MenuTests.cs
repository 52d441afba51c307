/*
 * Drives the menu scenes through the test engine and checks what they do. Each test sets
 * PlayerPrefs first, loads a scene with Load, finds its script with Find, then calls button
 * handlers or advances time with Engine.Run and Engine.Step. It then asserts on the active scene,
 * GameObject visibility, stored prefs and the Log text. A scene change only shows after at least
 * one Engine.Step, so every handler that loads a scene is followed by a step before Scene or
 * Application.loadedLevel is read. Prefs written by one scene are read by the next, as with
 * LevelNo, score and Rate_Us.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashLoadsBuildSceneThreeAfterOneAndAHalfSeconds ()
	{
		// At 1.4 seconds the splash is still shown and by 1.6 seconds build scene 3 is loaded, so
		// the switch must fall between the two runs.
		PlayerPrefs.SetInt ("LevelNo", 1);
		Load ("Splash");
		Engine.Run (1.4f);
		Assert.Equal ("Splash", Scene);
		Engine.Run (0.2f);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuScriptPlaysOpensTheStoreAndSetsTheSteering ()
	{
		Load ("MainMenu");
		MainMenuScript menu = Find<MainMenuScript> ();
		menu.RateBtnClicked ();
		menu.MorefunBtnClicked ();
		Assert.Equal (2, Count ("Application.OpenURL market://"));
		// "settings" opens panel 1; "tilt" stores 2 in the static controls and returns to panel 0;
		// "buttons" stores 1.
		menu.steerControls ("settings");
		Assert.True (menu.panels[1].activeSelf);
		menu.steerControls ("tilt");
		Assert.Equal (2, EVP.VehicleStandardInput.controls);
		Assert.True (menu.panels[0].activeSelf);
		Assert.False (menu.panels[1].activeSelf);
		menu.steerControls ("buttons");
		Assert.Equal (1, EVP.VehicleStandardInput.controls);
		menu.PlayBtnClicked ();
		// Each of the six handler calls above (Rate, Morefun, three steerControls and Play) plays
		// the click sound once, giving six log entries.
		Assert.Equal (6, Count ("plays once click"));
		// The load of build scene 1 is only visible after the next step.
		Engine.Step ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuAnswersEscapeSettingsAndPlay ()
	{
		Load ("MainMenu");
		MainMenu menu = Find<MainMenu> ();
		// Escape is read on the frame after the press, which opens the exit dialog; ExitNo hides
		// it and ExitYes logs a quit.
		Engine.Press (KeyCode.Escape);
		Engine.Step ();
		Assert.True (menu.exit_dialoge.activeSelf);
		menu.ExitNo ();
		Assert.False (menu.exit_dialoge.activeSelf);
		menu.ExitYes ();
		Assert.Contains ("Application.Quit", Log);
		// Tilt both picks the steering and closes the settings dialog.
		menu.Setting ();
		Assert.True (menu.setting_dialogue.activeSelf);
		menu.Tilt ();
		Assert.False (menu.setting_dialogue.activeSelf);
		menu.MoreApp ();
		Assert.Contains ("Application.OpenURL market://search", Log);
		menu.Play ();
		Engine.Step ();
		Assert.Equal ("MissionSelection", Scene);
	}

	[Fact]
	public void MainMenuShowsTheRateUsDialogOnceTheEndDialogAsks ()
	{
		// The flag must be set before Load, because the dialog is already shown right after
		// loading.
		GameFinish.rate_us = true;
		Load ("MainMenu");
		MainMenu menu = Find<MainMenu> ();
		Assert.True (menu.rate_us_dialogue.activeSelf);
		// Liking it clears the flag and writes 3 to Rate_Us, so the reload below shows no dialog.
		menu.Likeit ();
		Assert.False (menu.rate_us_dialogue.activeSelf);
		Assert.False (GameFinish.rate_us);
		Assert.Equal (3, PlayerPrefs.GetInt ("Rate_Us"));
		Load ("MainMenu");
		Assert.False (Find<MainMenu> ().rate_us_dialogue.activeSelf);
	}

	[Fact]
	public void TapPromptFadesInAndOutAgainAndAgain ()
	{
		Load ("MainMenu");
		Image prompt = Find<ImageFadeInOut> ().taphere;
		// path records each change between fully transparent (0) and fully opaque (1), skipping
		// in-between alphas and repeats; for example alphas 0, 0, 0.4, 1, 1, 0.6, 0 give "010".
		string path = "";
		for (int frame = 0; frame < 500; frame++) {
			string end = prompt.color.a == 0 ? "0" : prompt.color.a == 1 ? "1" : "";
			if (end != "" && !path.EndsWith (end))
				path += end;
			Engine.Step ();
		}
		// Starting with "01010" means the prompt begins transparent and fades in and out at least
		// twice within 500 frames.
		Assert.StartsWith ("01010", path);
	}

	/// <summary>
	/// Level 2 keeps missions 2 and 3 locked, level 3 opens mission 2 only, and level 6 opens both;
	/// tapping mission 3 shows the lock dialog exactly when it is locked.
	/// </summary>
	[Theory]
	[InlineData (2, true, true)]
	[InlineData (3, false, true)]
	[InlineData (6, false, false)]
	public void MissionsOpenFromTheLevelReached (int level, bool mission2Locked, bool mission3Locked)
	{
		PlayerPrefs.SetInt ("LevelNo", level);
		Load ("MissionSelection");
		MissionSelection missions = Find<MissionSelection> ();
		Assert.Equal (mission2Locked, missions.mission2_lock.activeSelf);
		Assert.Equal (mission3Locked, missions.mission3_lock.activeSelf);
		missions.Mission3 ();
		Assert.Equal (mission3Locked, missions.lock_dialogue.activeSelf);
	}

	[Fact]
	public void MissionSelectionLoadsTheLevelsOfAnOpenMission ()
	{
		// Level 3 leaves mission 3 locked, so Mission3 opens the lock dialog for LockOk to close.
		PlayerPrefs.SetInt ("LevelNo", 3);
		Load ("MissionSelection");
		MissionSelection missions = Find<MissionSelection> ();
		missions.Mission3 ();
		missions.LockOk ();
		Assert.False (missions.lock_dialogue.activeSelf);
		missions.Mission2 ();
		Engine.Step ();
		Assert.Equal ("LevelSelection", Scene);
		// Mission2 records 1 in the static mission_selection when it loads the level list.
		Assert.Equal (1, MissionSelection.mission_selection);
		Load ("MissionSelection");
		Find<MissionSelection> ().Back ();
		Engine.Step ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelSelectionPlaysATappedLevelAndTheLevelButtons ()
	{
		Load ("LevelSelection");
		LevelSelectionSceneScript levels = Find<LevelSelectionSceneScript> ();
		// Without UnLockedLevels being set first, the scene reports 1, so lock 0 is hidden and
		// lock 1 is shown.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnLockedLevels"));
		Assert.True (levels.Locks[1].activeSelf);
		Assert.False (levels.Locks[0].activeSelf);
		// Tapping the first level picture shows the loading panel and moves to the Loading scene.
		Engine.Tap (Scenes.LevelPicture (0));
		Engine.Step ();
		Assert.True (levels.loading.activeSelf);
		Assert.Equal ("Loading", Scene);
		Load ("LevelSelection");
		// levelSevenClick stores LevelNo 7 and loads build scene 2 directly.
		Find<LevelSelectionSceneScript> ().levelSevenClick ();
		Engine.Step ();
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (2, Application.loadedLevel);
		Load ("LevelSelection");
		Find<LevelSelectionSceneScript> ().BackBtnClick ();
		// The back button waits: at 0.4 seconds the scene is unchanged, and by 0.6 seconds build
		// scene 0 is loaded.
		Engine.Run (0.4f);
		Assert.Equal ("LevelSelection", Scene);
		Engine.Run (0.2f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void LevelsPastTheUnlockedOnesAreLockedAndATapOnOneOnlyLogs ()
	{
		// Three unlocked levels leave locks 0 to 2 hidden and locks 3 to 9 shown.
		PlayerPrefs.SetInt ("UnLockedLevels", 3);
		Load ("LevelSelection");
		LevelSelectionSceneScript levels = Find<LevelSelectionSceneScript> ();
		Assert.False (levels.Locks[2].activeSelf);
		Assert.True (levels.Locks[3].activeSelf);
		Assert.True (levels.Locks[9].activeSelf);
		// Picture index i stands for level i + 1: tapping the locked picture 3 changes nothing,
		// while picture 2 stores LevelNo 3 and loads.
		Engine.Tap (Scenes.LevelPicture (3));
		Engine.Step ();
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.False (levels.loading.activeSelf);
		Engine.Tap (Scenes.LevelPicture (2));
		Engine.Step ();
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("Loading", Scene);
	}

	[Fact]
	public void VehicleSelectionBuysFromTheScoreAndStartsAnUnlockedVehicle ()
	{
		// Loading the scene spends from the score: 2500 leaves 500, and vehicle 1 then shows
		// without its lock.
		PlayerPrefs.SetInt ("score", 2500);
		Load ("LevelSelection");
		LevelSelection selection = Find<LevelSelection> ();
		Assert.Equal ("500", selection.scoretext.text);
		Assert.Equal ("0 / 25", selection.MissionText.text);
		selection.nextVehicle ();
		Assert.True (selection.vehicles.transform.GetChild (1).gameObject.activeSelf);
		// Changing vehicle resets the stored mission to that vehicle's first mission string.
		Assert.Equal ("vehicle1mission0", PlayerPrefs.GetString ("mission"));
		Assert.False (selection.vehiclesLock.activeSelf);
		Assert.True (selection.Missions.transform.GetChild (1).GetChild (1).GetChild (0).gameObject.activeSelf);
		selection.SetMission ("vehicle1mission2");
		Assert.Equal ("vehicle1mission2", PlayerPrefs.GetString ("mission"));
		selection.Next ();
		Engine.Step ();
		// Next stores the vehicle index before loading.
		Assert.Equal (1, PlayerPrefs.GetInt ("vehicle"));
		Assert.Equal ("Loading", Scene);
	}

	[Fact]
	public void VehiclesAreBoughtInOrderAndALockedOneCannotStart ()
	{
		// 6000 buys vehicle 2 and leaves 1000, which is too little for vehicle 3, so purchases go
		// in order.
		PlayerPrefs.SetInt ("score", 6000);
		Load ("LevelSelection");
		LevelSelection selection = Find<LevelSelection> ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("vehicle2Unlock"));
		Assert.Equal (0, PlayerPrefs.GetInt ("vehicle3Unlock"));
		// PrevVehicle from vehicle 0 wraps to the last child, 4, which is locked, so Next stays in
		// the scene; nextVehicle then wraps back to 0.
		selection.PrevVehicle ();
		Assert.True (selection.vehicles.transform.GetChild (4).gameObject.activeSelf);
		Assert.True (selection.vehiclesLock.activeSelf);
		selection.Next ();
		Engine.Step ();
		Assert.Equal ("LevelSelection", Scene);
		selection.nextVehicle ();
		Assert.True (selection.vehicles.transform.GetChild (0).gameObject.activeSelf);
		// Prev leaves for the main menu.
		selection.Prev ();
		Engine.Step ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void GarageOpensTheBoxShowsTheCarAndPlaysAMission ()
	{
		PlayerPrefs.SetInt ("score", 2500);
		PlayerPrefs.SetInt ("levels", 3);
		Load ("Garage");
		MyLevelSelection garage = Find<MyLevelSelection> ();
		Assert.Equal ("2500", garage.cash.text);
		// Opening the box sets the animator flag. The open button stays until sometime between 1.7
		// and 1.9 seconds, after which vehicle 1 is shown as owned and 2000 is taken from the 2500
		// cash.
		garage.OpenEvent ();
		Assert.Contains ("Animator: Box sets is_open True", Log);
		Engine.Run (1.7f);
		Assert.True (garage.btn_open.activeSelf);
		Engine.Run (0.2f);
		Assert.False (garage.btn_open.activeSelf);
		Assert.True (garage.vehicles[1].activeSelf);
		Assert.True (garage.play.activeSelf && garage.owned_image.activeSelf);
		Assert.Equal ("500", garage.cash.text);
		garage.otherBtnEvents ("play");
		Assert.True (garage.canvases[1].activeSelf);
		Assert.True (garage.level_screens[1].activeSelf);
		// With levels at 3, button 3 is playable and button 4 is still locked.
		Assert.True (garage.btn_play[3].activeSelf);
		Assert.True (garage.btn_lock[4].activeSelf);
		// Levels stores the chosen mission as an int pref, and subPlay stores the selected vehicle
		// before loading Splash.
		garage.Levels (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("mission"));
		garage.otherBtnEvents ("mission_back");
		Assert.True (garage.canvases[0].activeSelf);
		garage.otherBtnEvents ("subPlay");
		Engine.Step ();
		Assert.Equal (1, PlayerPrefs.GetInt ("selected_vehicle"));
		Assert.Equal ("Splash", Scene);
		Load ("Garage");
		Find<MyLevelSelection> ().back ();
		Engine.Step ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void GarageRaisesTheCarTierInOrderOnceAndShowsALockedCarLocked ()
	{
		// 5500 raises the tier to vehicle index 2 and leaves 500.
		PlayerPrefs.SetInt ("score", 5500);
		Load ("Garage");
		MyLevelSelection garage = Find<MyLevelSelection> ();
		Assert.Equal (2, garage.vehicle_index);
		Assert.Equal (500, PlayerPrefs.GetInt ("score"));
		// Asking for car 3, above the tier, shows it with the lock image and no play button, and
		// leaves the static selected_vehicle at 0.
		garage.unlockCars (3);
		Assert.True (garage.car_lock_image.activeSelf);
		Assert.False (garage.play.activeSelf);
		Assert.True (garage.vehicles[3].activeSelf);
		Assert.Equal (0, MyLevelSelection.selected_vehicle);
		// Picking car 0 and pressing subPlay stores 0.
		garage.unlockCars (0);
		garage.otherBtnEvents ("subPlay");
		Assert.Equal (0, PlayerPrefs.GetInt ("selected_vehicle"));
		// Reloading with 2500 leaves both the index and the score unchanged, so the tier is raised
		// only once.
		PlayerPrefs.SetInt ("score", 2500);
		Load ("Garage");
		Assert.Equal (2, Find<MyLevelSelection> ().vehicle_index);
		Assert.Equal (2500, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void LoadingSceneLoadsTheGamePlay ()
	{
		// The Loading scene moves on to GamePlay without any engine step.
		PlayerPrefs.SetInt ("LevelNo", 1);
		Load ("Loading");
		Assert.Equal ("GamePlay", Scene);
	}
}
