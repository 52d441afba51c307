/*
 * Plays level 1 through Play and checks the in-game scripts: camera views, traffic stopping, the
 * rate and end dialogs, sound effects, the internal camera and a gizmo. Tests read their results
 * from transforms, component fields, PlayerPrefs and the Log text. They advance time with
 * Engine.Step and Engine.Run so that per-frame updates run before each assertion.
 */
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Dot product written out by hand; a result of 0 means two directions are perpendicular, as
	/// for a wheel turned a quarter turn.
	/// </summary>
	static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

	[Fact]
	public void CameraCyclesItsFiveViewsAndTurnsViewOneFreely ()
	{
		Play (1, false);
		CameraController cams = Find<CameraController> ();
		SmoothFollow follow = cams.MainCam.GetComponent<SmoothFollow> ();
		Transform views = Obj ("Player Car").transform.FindChild ("CameraViews");
		Camera mirror = views.GetChild (0).GetChild (0).GetComponent<Camera> ();
		// The first change targets view 1 with follow distance 1; two more reach view 3, and the
		// fourth comes back to view 0.
		cams.ChangeCam ();
		Assert.Same (views.GetChild (1), follow.target);
		Assert.Equal (1, follow.distance);
		cams.ChangeCam ();
		cams.ChangeCam ();
		Assert.Same (views.GetChild (3), follow.target);
		cams.ChangeCam ();
		Assert.Same (views.GetChild (0), follow.target);
		// In view 0 the mirror camera is on and the view faces backward (forward z of -1); the
		// fifth change turns the mirror off and faces the view forward again.
		Assert.True (mirror.enabled);
		Assert.Equal (-1, views.GetChild (0).TransformDirection (Vector3.forward).z, 3);
		cams.ChangeCam ();
		Assert.False (mirror.enabled);
		Assert.Equal (1, views.GetChild (0).TransformDirection (Vector3.forward).z, 3);
		// RotateFreely turns view 0 so that after 1.5 seconds it faces along +x, a quarter turn.
		cams.RotateFreely ();
		Engine.Run (1.5f);
		Assert.Equal (1, views.GetChild (0).TransformDirection (Vector3.forward).x, 2);
	}

	[Fact]
	public void TrafficStopsForTrafficAheadAndDrivesOnWhenTheWayIsClear ()
	{
		Play (1, false);
		GameObject bus = Obj ("Bus"), car = Obj ("Traffic Car");
		// A Traffic-tagged collider 2 units ahead of the bus event point halts the bus, and
		// destroying the cone lets it drive on.
		GameObject cone = new GameObject ("Cone") { tag = "Traffic" };
		cone.AddComponent<Collider> ();
		cone.transform.position = bus.GetComponent<BusManager> ().event_point.position + new Vector3 (0, 0, 2);
		Engine.Step ();
		float z = bus.transform.position.z;
		Engine.Run (0.2f);
		Assert.Equal (z, bus.transform.position.z);
		Object.Destroy (cone);
		Engine.Run (0.2f);
		Assert.True (bus.transform.position.z > z);

		z = car.transform.position.z;
		Engine.Run (1);
		// The traffic car covers about 15 units in one second, matching the hoMove speed of 15
		// checked later.
		Assert.Equal (z + 15, car.transform.position.z, 0);
		// With the bus 12 units ahead, the car sets its speed to 0, so neither its position nor
		// its wheel changes on the next step.
		bus.transform.position = car.transform.position + new Vector3 (0, 0, 12);
		Engine.Step ();
		Assert.Equal (0, car.GetComponent<hoMove> ().speed);
		Transform wheel = car.GetComponent<TrafficManager> ().wheels[0].transform;
		Vector3 up = wheel.TransformDirection (Vector3.up);
		z = car.transform.position.z;
		Engine.Step ();
		Assert.Equal (z, car.transform.position.z);
		Assert.Equal (up.ToString (), wheel.TransformDirection (Vector3.up).ToString ());
		// Moving the bus far away restores speed 15 within 0.04 seconds, and the wheel turns
		// again.
		bus.transform.position = new Vector3 (-200, -29, -200);
		Engine.Run (0.04f);
		Assert.Equal (15, car.GetComponent<hoMove> ().speed);
		Assert.NotEqual (up.ToString (), wheel.TransformDirection (Vector3.up).ToString ());
	}

	[Fact]
	public void RateUsDialogOpensTheRatingOrIsDismissedToTheMainMenu ()
	{
		Play (1, false);
		RateUsScript rate = Find<RateUsScript> ();
		// ILikeIt hides the dialog, opens the store details link and loads build scene 0; Dismise
		// also loads scene 0.
		rate.rateusdialoge.SetActive (true);
		rate.ILikeIt ();
		Assert.False (rate.rateusdialoge.activeSelf);
		Assert.Contains ("Application.OpenURL market://details", Log);
		Engine.Step ();
		Assert.Equal (0, Application.loadedLevel);
		Play (1, false);
		Find<RateUsScript> ().Dismise ();
		Engine.Step ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void EndDialogCountsStartsToARatingAndLoadsTheScenes ()
	{
		// The first two plays count Rate_Us up to 1 and then 2 without raising the flag; the third
		// raises rate_us and keeps the count at 2.
		for (int start = 1; start <= 2; start++) {
			Play (1, false);
			Assert.Equal (start, PlayerPrefs.GetInt ("Rate_Us"));
			Assert.False (GameFinish.rate_us);
		}
		Play (1, false);
		Assert.True (GameFinish.rate_us);
		Assert.Equal (2, PlayerPrefs.GetInt ("Rate_Us"));
		// Restart puts timeScale back to 1 from 0.
		Time.timeScale = 0;
		Find<GameFinish> ().Restart ();
		Assert.Equal (1, Time.timeScale);
		Engine.Step ();
		GameFinish finish = Find<GameFinish> ();
		finish.Next ();
		Engine.Step ();
		// Next reloads GamePlay, so a new GameFinish instance is found.
		Assert.NotSame (finish, Find<GameFinish> ());
		Assert.Equal ("GamePlay", Scene);
		Find<GameFinish> ().MainMenu ();
		Engine.Step ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void SoundManagerPlaysEachEffectOnItsSource ()
	{
		Load ("MainMenu");
		SoundManager sound = Find<SoundManager> ();
		sound.BlastSoundPlay ();
		sound.hornSound ();
		sound.playClickSound ();
		sound.playGameOverClip ();
		sound.playGameCompClip ();
		sound.playCarBreak ();
		sound.FireSound ();
		// Each one-shot effect is expected as a "plays once" entry naming its clip.
		foreach (string clip in new[] { "blast", "horn", "click", "game over", "game complete", "car break", "fire" })
			Assert.Contains ("Audio: Game play Sound plays once " + clip, Log);
		sound.stopbackgroundmusic ();
		Assert.Contains ("Audio: Game play Sound Music stops music", Log);
		sound.playCollision ();
		sound.StopCollisionSound ();
		sound.drillSoundPlay ();
		sound.drillSoundStop ();
		sound.cutterSoundPlay ();
		sound.cutterSoundStop ();
		// Carriage returns and "on stop sound" lines are stripped so that the collision play and
		// stop entries can be matched as adjacent lines.
		Assert.Contains ("plays collision\nAudio: Game play Sound stops collision", Log.Replace ("\r", "").Replace ("on stop sound\n", ""));
		// The drill and cutter play and stop entries are expected in exactly this order.
		Assert.Contains ("Audio: Game play Sound plays drill\nAudio: Game play Sound stops drill\nAudio: Game play Sound plays cutter\nAudio: Game play Sound stops cutter", Log.Replace ("\r", ""));
	}

	[Fact]
	public void InternalCameraPicksTheDrivenVehicleAndTheTiresTurn ()
	{
		Play (1, false);
		InternalCamScript cam = Find<InternalCamScript> ();
		// temp is private, so reflection is used to read the vehicle the camera has picked.
		FieldInfo picked = typeof (InternalCamScript).GetField ("temp", BindingFlags.NonPublic | BindingFlags.Instance);
		GameObject player = Obj ("Player Car");
		Assert.Same (player, picked.GetValue (cam));
		Assert.Same (Obj ("Game play Sound").GetComponent<SoundManager> (), cam.sound1);
		// With a Trucks-tagged object present and the player car made kinematic, the next step
		// switches the pick to the truck.
		GameObject truck = new GameObject ("Truck") { tag = "Trucks" };
		player.GetComponent<Rigidbody> ().isKinematic = true;
		Engine.Step ();
		Assert.Same (truck, picked.GetValue (cam));

		Transform wheel = player.GetComponent<TireMove> ().wheels[3].transform;
		Vector3 up = wheel.TransformDirection (Vector3.up);
		// After 1.8 seconds the up axis of wheel 3 is perpendicular to where it started.
		Engine.Run (1.8f);
		Assert.Equal (0, Dot (up, wheel.TransformDirection (Vector3.up)), 3);
	}

	[Fact]
	public void GizmoIsACubeOfEdgeGSizeAtTheObjectInItsColour ()
	{
		Play (1, false);
		// Spawn Point sits at the origin and is expected to draw a red cube with edge 2 there.
		Obj ("Spawn Point").SendMessage ("OnDrawGizmos");
		Assert.Contains ("Gizmos.DrawCube at (0.00, 0.00, 0.00) edge (2.00, 2.00, 2.00) RGBA(1.000, 0.000, 0.000, 1.000)", Log);
	}
}
