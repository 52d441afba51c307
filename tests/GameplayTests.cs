/*
 * Drives the gameplay scene through its buttons, messages and collisions and checks the scene
 * objects, PlayerPrefs, statics and log it leaves behind. Each test loads GamePlay through Play,
 * which writes the level into PlayerPrefs and by default starts it, then calls the controller's
 * handlers directly or sends the messages the engine would send. Time moves only through
 * Engine.Step, one frame, or Engine.Run, given in seconds, so assertions placed between two runs
 * pin down when a delayed effect first appears. Log lines counted with Count check that a sound or
 * ad fires the expected number of times.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Each vehicle carries its own input component, so asserting on a given car's input shows
	/// which car the controls reach.
	/// </summary>
	static EVP.VehicleStandardInput Input (GameObject car) => car.GetComponent<EVP.VehicleStandardInput> ();

	/// <summary>
	/// The half speed set before loading must be back to 1 once the countdown ends, and the stale
	/// parking point count of 2 must be reset to 0 by the load.
	/// </summary>
	[Fact]
	public void LevelStartShowsTheLevelPlacesItsVehiclesAndCountsIn ()
	{
		Time.timeScale = 0.5f;
		Constants.parkingpointnumber = 2;
		Play (2, false);
		Assert.Equal (0, Constants.parkingpointnumber);
		LevelManager1 manager = Find<LevelManager1> ();
		Assert.True (manager.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (manager.transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("(2.91, -29.00, 163.40)", Find<SelectVehicle> ().vehicles[0].transform.position.ToString ());
		Assert.Contains ("Animation: Objective Dialogue plays dialogeAnimation", Log);
		Assert.False (Constants.gameStart);
		GameObject names = Obj ("Names");
		manager.SendMessage ("MoveTheLevelNumber");
		// Tracks the highest x the Names banner reaches over 400 frames: it must pass through 7.06
		// and then end far off at -800.9.
		float farthest = -1000;
		for (int frame = 0; frame < 400; frame++, Engine.Step ())
			farthest = System.Math.Max (farthest, names.transform.localPosition.x);
		Assert.Equal (7.06f, farthest, 2);
		Assert.Equal (-800.9f, names.transform.localPosition.x, 2);
		Assert.Contains ("play animation of dialoge", Log);
		// Completing the dialogue animation shows the controls; the countdown then needs just over
		// 2 seconds to start the game, checked with a 2.1 second run.
		Find<DialogeCompletionScript> ().SendMessage ("CompleteAnimation");
		Assert.True (Find<GameController> ().controllers.activeSelf);
		manager.SendMessage ("StartCountMethod");
		Engine.Run (2.1f);
		Assert.True (Constants.gameStart);
		Assert.Equal (1, Time.timeScale);
		Assert.False (manager.StartCount.transform.GetChild (3).gameObject.activeSelf);
	}

	/// <summary>
	/// With the gear box at 0 the car is in reverse, so the pedal sets reverseInput, not
	/// forwardInput, and the brake also lights the first child of the car's Componets object.
	/// </summary>
	[Fact]
	public void DrivingControlsSetTheCarsInputs ()
	{
		GameController game = Play (1);
		GameObject car = game.vehicle;
		game.my_gear_box.value = 0;
		game.gearChange ();
		Assert.True (game.backward_image.activeSelf);
		Assert.False (game.forward_image.activeSelf);
		game.btnDown ();
		Assert.Equal (1, Input (car).reverseInput);
		game.btnUp ();
		Assert.Equal (0, Input (car).reverseInput);
		game.ApplyBreak ();
		Assert.Equal (1, Input (car).handbrakeInput);
		Assert.True (car.transform.FindChild ("Componets").GetChild (0).gameObject.activeSelf);
		game.RemoveBreak ();
		Assert.Equal (0, Input (car).handbrakeInput);
		Assert.False (car.transform.FindChild ("Componets").GetChild (0).gameObject.activeSelf);
		game.right (-0.5f);
		Assert.Equal (-0.5f, Input (car).move_right_left);
		game.hornclicked ();
		Assert.Contains ("Audio: SoundManager plays once horn", Log);
		game.GearForward ();
		game.Controls (2);
		// Two clicks are expected in the log by this point.
		Assert.Equal (2, Count ("plays once click"));
		// Reloading checks that the steering choice made by Controls (2) outlasts loading the
		// scene.
		Play (1, false);
		Assert.True (Find<GameController> ().steerg_controls[2].activeSelf);
		Assert.False (Find<GameController> ().steerg_controls[0].activeSelf);
	}

	/// <summary>
	/// At gear value 1 the pedal drives forward; at 0.5 it sets neither input, so their sum stays
	/// 0.
	/// </summary>
	[Fact]
	public void GearTakesForwardAtOneAndLeavesTheInputsBetween ()
	{
		GameController game = Play (1);
		game.btnDown ();
		Assert.Equal (1, Input (game.vehicle).forwardInput);
		game.btnUp ();
		game.my_gear_box.value = 0.5f;
		game.btnDown ();
		Assert.Equal (0, Input (game.vehicle).forwardInput + Input (game.vehicle).reverseInput);
	}

	/// <summary>
	/// Each Park hands the controls to the next vehicle: the second car is Car 8, tagged Maincar,
	/// with the camera following its first grandchild, and only its input answers the pedal. After
	/// the third park there is no next point, and the level-complete panel is still hidden at 5.8 s
	/// but shown by 6.1 s.
	/// </summary>
	[Fact]
	public void ParkingAtEveryPointHandsOverTheVehiclesAndCompletesTheLevel ()
	{
		GameController game = Play (1);
		GameObject first = game.vehicle;
		Player.Park ();
		Assert.Equal ("Point 2", Player.NextPoint ().name);
		GameObject second = game.vehicle;
		Assert.Equal ("Car 8", second.name);
		Assert.Equal ("Maincar", second.tag);
		Assert.Same (second.transform.GetChild (0).GetChild (0), game.smooth.target);
		Engine.Step ();
		Transform arrow = second.transform.FindChild ("Arrow");
		Vector3 way = (Player.NextPoint ().position - arrow.position).normalized, ahead = arrow.TransformDirection (Vector3.forward);
		// A dot product of 1 to three places means the arrow's forward axis points straight at the
		// next point after one frame.
		Assert.Equal (1, way.x * ahead.x + way.y * ahead.y + way.z * ahead.z, 3);
		game.btnDown ();
		Assert.Equal (1, Input (second).forwardInput);
		Assert.Equal (0, Input (first).forwardInput);
		Player.Park ();
		Assert.Equal ("Car 6", game.vehicle.name);
		Assert.Equal ("Untagged", second.tag);
		Player.Park ();
		Assert.Null (Player.NextPoint ());
		Engine.Step ();
		Assert.Contains ("Level Over", Log);
		Assert.False (game.controllers.activeSelf);
		Engine.Run (5.8f);
		Assert.False (game.gamecond.levelcomp.activeSelf);
		Engine.Run (0.3f);
		Assert.True (game.gamecond.levelcomp.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnLockedLevels"));
	}

	/// <summary>
	/// Three bays held give no fill in half a second; with the fourth, 0.5 s fills a quarter.
	/// Leaving any bay drops the fill to 0 at once, it stays there, and the point is not advanced.
	/// </summary>
	[Fact]
	public void ParkingFillsOnlyWithAllFourBaysAndLeavingOneCancelsIt ()
	{
		GameController game = Play (1);
		Transform point = Player.NextPoint ();
		Image fill = Find<PerfectParking> ().parkingimage.GetComponent<Image> ();
		for (int b = 0; b < 3; b++)
			game.vehicle.SendMessage ("OnTriggerStay", point.GetChild (b).GetComponent<Collider> ());
		Engine.Run (0.5f);
		Assert.Equal (0, fill.fillAmount);
		game.vehicle.SendMessage ("OnTriggerStay", point.GetChild (3).GetComponent<Collider> ());
		Engine.Run (0.5f);
		Assert.Equal (0.25f, fill.fillAmount, 2);
		game.vehicle.SendMessage ("OnTriggerExit", point.GetChild (2).GetComponent<Collider> ());
		Assert.Equal (0, fill.fillAmount);
		Engine.Run (0.5f);
		Assert.Equal (0, fill.fillAmount);
		Assert.Same (point, Player.NextPoint ());
	}

	/// <summary>
	/// Selecting car 2 then car 5 leaves car 2 untagged and moves the tag,
	/// Constants.Activevehcilenum and the brake and steering inputs to car 5.
	/// </summary>
	[Fact]
	public void SelectVehicleMovesTheMaincarTagAndTheControls ()
	{
		GameController game = Play (1);
		SelectVehicle select = Find<SelectVehicle> ();
		select.SeLectVehicle (2);
		select.SeLectVehicle (5);
		Assert.Equal ("Untagged", select.vehicles[2].tag);
		Assert.Equal ("Maincar", select.vehicles[5].tag);
		Assert.True (select.vehicles[5].activeSelf);
		Assert.Equal (5, Constants.Activevehcilenum);
		game.ApplyBreak ();
		Assert.Equal (1, Input (select.vehicles[5]).handbrakeInput);
		Assert.True (select.vehicles[5].transform.FindChild ("Componets").GetChild (0).gameObject.activeSelf);
		game.right (1);
		Assert.Equal (1, Input (select.vehicles[5]).move_right_left);
	}

	/// <summary>
	/// The expected score of 2460 is 2 × 90, 90 being the whole seconds in 1 min 30.5 s, plus 2180,
	/// plus the 100 already saved.
	/// </summary>
	[Fact]
	public void LevelCompleteScoresTheTimeLeftAndUnlocksTheNextLevel ()
	{
		GameController game = Play (1);
		PlayerPrefs.SetInt ("score", 100);
		game.gamecond.time.min = 1;
		game.gamecond.time.sec = 30.5f;
		game.gamecond.LevelComp ();
		Assert.Equal (2 * 90 + 2180 + 100, PlayerPrefs.GetInt ("score"));
		Assert.Equal ("2460", game.gamecond.score.GetComponent<Text> ().text);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnLockedLevels"));
		Assert.Equal (Obj ("Final Time").GetComponent<Text> ().text, game.gamecond.timer.GetComponent<Text> ().text);
		Assert.False (game.gamecond.timer.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Audio: SoundManager plays once game complete", Log);
		Assert.Contains ("Ad: show interstitial-on-gameplay-end", Log);
		// A second LevelComp must not advance LevelNo again.
		game.gamecond.LevelComp ();
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		game.NextLevelBtnClicked ();
		Engine.Step ();
		Assert.Equal ("Loading", Scene);
	}

	/// <summary>
	/// Level 9 moves LevelNo to 10 and shows Next; level 10 keeps LevelNo at 10 and hides Next,
	/// while both unlock level + 1.
	/// </summary>
	[Theory]
	[InlineData (9, true)]
	[InlineData (10, false)]
	public void LevelCompleteHidesNextAfterLevelTenAndStaysOnTheLastLevel (int level, bool next)
	{
		PlayerPrefs.SetInt ("UnLockedLevels", level);
		GameController game = Play (level);
		game.gamecond.LevelComp ();
		Engine.Step ();
		Assert.Equal (next, game.gamecond.NextBtn.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("UnLockedLevels"));
	}

	/// <summary>
	/// The crash turns the camera within a second; the fail panel is hidden at 5.9 s and shown by
	/// 6.1 s, and the score text keeps the saved 700.
	/// </summary>
	[Fact]
	public void TrafficCrashTurnsTheCameraAndFailsTheLevelSixSecondsLater ()
	{
		GameController game = Play (1);
		PlayerPrefs.SetInt ("score", 700);
		Transform view = game.vehicle.transform.GetChild (0).GetChild (0);
		game.vehicle.SendMessage ("OnCollisionEnter", new Collision (Obj ("Traffic Car")));
		Assert.Contains ("Audio: SoundManager plays collision", Log);
		Assert.False (game.controllers.activeSelf);
		game.vehicle.SendMessage ("OnTriggerExit", Player.NextPoint ().GetChild (0).GetComponent<Collider> ());
		Engine.Run (1);
		// Comparing the two-place strings checks that the view's forward has turned away from
		// world forward.
		Assert.NotEqual (Vector3.forward.ToString (), view.TransformDirection (Vector3.forward).ToString ());
		Engine.Run (4.9f);
		Assert.False (game.gamecond.levelfail.activeSelf);
		Engine.Run (0.2f);
		Assert.True (game.gamecond.levelfail.activeSelf);
		Assert.Equal ("700", game.gamecond.score.GetComponent<Text> ().text);
		Assert.Contains ("plays once game over", Log);
	}

	/// <summary>
	/// A traffic car hitting the obstacle does nothing; the player's car hitting it twice shows the
	/// crash dialog and logs Sam Player only once. Closing it with the cross fails the level and
	/// leaves checkObstackle.done false.
	/// </summary>
	[Fact]
	public void ObstacleCrashShowsTheDialogOnceAndCrossFailsTheLevel ()
	{
		GameController game = Play (1);
		GameObject obstacle = Obj ("Obstacle");
		obstacle.SendMessage ("OnCollisionEnter", new Collision (Obj ("Traffic Car")));
		Assert.False (game.crasheddialoge.activeSelf);
		obstacle.SendMessage ("OnCollisionEnter", new Collision (game.vehicle));
		obstacle.SendMessage ("OnCollisionEnter", new Collision (game.vehicle));
		Assert.True (game.crasheddialoge.activeSelf);
		Assert.Equal (1, Count ("Sam Player"));
		game.crossbtn ();
		Assert.False (game.crasheddialoge.activeSelf);
		Assert.True (game.gamecond.levelfail.activeSelf);
		Assert.False (checkObstackle.done);
	}

	/// <summary>
	/// The car is placed at z = 1, 2 and 3 over three frames while recording; 0.06 s of rewind
	/// brings it back to z = 1, and Freeze holds it there with the rigidbody kinematic. startrewind
	/// clears kinematic, 9.1 s ends the rewind, and Play gives back the controls, handbrake, camera
	/// target and the tyre mesh's rest pose.
	/// </summary>
	[Fact]
	public void RewindPlaysTheRecordBackAndPlayGivesTheCarBack ()
	{
		GameController game = Play (1);
		GameObject car = game.vehicle;
		Obj ("Obstacle").SendMessage ("OnCollisionEnter", new Collision (car));
		game.StartRewindBtnClick ();
		Assert.True (game.rewindbtns.activeSelf && game.rewindbtns.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (game.crasheddialoge.activeSelf || game.controllers.activeSelf);
		for (int z = 1; z <= 3; z++) {
			car.transform.position = new Vector3 (0, -29, z);
			Engine.Step ();
		}
		game.btnEvents ("Rewind");
		Engine.Run (0.06f);
		Assert.Equal (1, car.transform.position.z);
		game.btnEvents ("Freeze");
		Engine.Step ();
		Assert.Equal (1, car.transform.position.z);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		game.startrewind ();
		Assert.False (car.GetComponent<Rigidbody> ().isKinematic);
		Engine.Run (9.1f);
		Assert.False (RewindManager.RewindStarted);
		game.startrewindpause ();
		Transform mesh = car.transform.FindChild ("Tyre").GetChild (0).GetChild (0);
		// The mesh is displaced first so that its reset to zero by Play can be seen.
		mesh.localPosition = Vector3.one;
		game.Playbtn ();
		Assert.True (game.controllers.activeSelf);
		Assert.False (game.rewindbtns.activeSelf);
		Assert.Equal (1, Input (car).handbrakeInput);
		Assert.Same (car.transform.GetChild (0), game.smooth.target);
		Assert.Equal (Vector3.zero.ToString (), mesh.localPosition.ToString ());
		Assert.Equal ((Quaternion.Euler (0, 270, 180) * Vector3.forward).ToString (), mesh.TransformDirection (Vector3.forward).ToString ());
		Assert.False (checkObstackle.done);
	}

	/// <summary>
	/// Without a loaded video WatchVideo fails the level; with one it logs the TimeReward ad, opens
	/// the rewind buttons and hides the crash dialog and controls. The reward message then closes a
	/// reopened crash dialog and saves stop as 1.
	/// </summary>
	[Fact]
	public void WatchVideoShowsALoadedVideoWithTheRewindElseFailsAndTheRewardClosesTheCrash ()
	{
		GameController game = Play (1);
		game.crasheddialoge.SetActive (true);
		RewardedVideo video = game.GetComponent<RewardedVideo> ();
		video.WatchVideo ();
		Assert.True (game.gamecond.levelfail.activeSelf);
		Assert.False (game.rewindbtns.activeSelf || game.crasheddialoge.activeSelf);
		game.gamecond.levelfail.SetActive (false);
		game.crasheddialoge.SetActive (true);
		// The flag is static and cleared by GameTest before each test, so a loaded video must be
		// set here.
		RewardedVideoHandler.instance.loaded = true;
		video.WatchVideo ();
		Assert.Contains ("Ad: show rewarded video TimeReward", Log);
		Assert.True (game.rewindbtns.activeSelf);
		Assert.False (game.gamecond.levelfail.activeSelf);
		Assert.False (game.crasheddialoge.activeSelf || game.controllers.activeSelf);
		game.crasheddialoge.SetActive (true);
		game.SendMessage ("OnRewardedVideoComplete");
		Assert.False (game.crasheddialoge.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("stop"));
	}

	/// <summary>
	/// One frame with 5.5 s left in minute 3 shows 03:05, so seconds are shown whole; at 1 min 0.5
	/// s one frame shows 00:59.
	/// </summary>
	[Fact]
	public void TimerCountsDownAsMinutesAndSeconds ()
	{
		Play (1, false);
		Timer timer = Find<Timer> ();
		Text text = timer.GetComponent<Text> ();
		Engine.Run (1.9f);
		Assert.Equal ("09:57", text.text);
		timer.min = 3;
		timer.sec = 5.5f;
		Engine.Step ();
		Assert.Equal ("03:05", text.text);
		timer.min = 1;
		timer.sec = 0.5f;
		Engine.Step ();
		Assert.Equal ("00:59", text.text);
	}

	/// <summary>
	/// The 1.01 s left is not used up by one frame but is by 0.1 s; the time-up dialog keeps the
	/// saved 300 and the ad is shown only once.
	/// </summary>
	[Fact]
	public void TimeUpAtZeroShowsTheDialogKeepsTheScoreAndShowsOneAd ()
	{
		GameController game = Play (1);
		PlayerPrefs.SetInt ("score", 300);
		Timer timer = Find<Timer> ();
		timer.min = 0;
		timer.sec = 1.01f;
		Engine.Step ();
		Assert.False (game.gamecond.timeup.activeSelf);
		Engine.Run (0.1f);
		Assert.True (game.gamecond.timeup.activeSelf);
		Assert.Equal ("300", game.gamecond.score.GetComponent<Text> ().text);
		Assert.Equal (1, Count ("Ad: show interstitial-on-gameplay-end"));
		Assert.Contains ("plays once game over", Log);
	}

	/// <summary>
	/// Pausing stops time, raises the rating counter to 1 and shows an ad; Resume restores time
	/// scale 1. Restart, after 0.04 s, gives a new GameController with time running, and its
	/// main-menu button loads MainMenu.
	/// </summary>
	[Fact]
	public void PauseMenuPausesResumesRestartsAndLeaves ()
	{
		GameController game = Play (1);
		game.pausebtnClicked ();
		Assert.True (game.pausedialog.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Constants.rateuscounter);
		Assert.Contains ("Ad: show interstitial-on-gameplay-end", Log);
		game.ResumebtnClicked ();
		Assert.False (game.pausedialog.activeSelf);
		Assert.Equal (1, Time.timeScale);
		game.pausebtnClicked ();
		game.PauseRestartbtnClicked ();
		Engine.Run (0.04f);
		Assert.Equal (1, Time.timeScale);
		Assert.NotSame (game, Find<GameController> ());
		Find<GameController> ().MainMenubtnClicked ();
		Engine.Step ();
		Assert.Equal ("MainMenu", Scene);
	}

	/// <summary>
	/// Three pause clicks leave the rating counter at 2, and Main Menu then stays in GamePlay,
	/// shows the rating dialog and resets the counter to 0; Restart ends in GamePlay again.
	/// </summary>
	[Fact]
	public void MainMenuFromTheSecondPauseAsksForARating ()
	{
		GameController game = Play (1);
		for (int i = 0; i < 3; i++)
			game.pausebtnClicked ();
		Assert.Equal (2, Constants.rateuscounter);
		game.MainMenubtnClicked ();
		Engine.Step ();
		Assert.Equal ("GamePlay", Scene);
		Assert.True (game.rateusdialoge.activeSelf);
		Assert.Equal (0, Constants.rateuscounter);
		game.RestartbtnClicked ();
		Engine.Step ();
		Assert.Equal ("GamePlay", Scene);
	}
}
