/*
 * Lays out each scene of the game in code and registers it with Engine by name, so loading an
 * index or a name runs the matching layout method. Every layout creates its objects through Obj,
 * adds the game's scripts and the stub components, and assigns the public fields those scripts
 * read. Where scripts share an object, the same one is wired into each. Register has to run before
 * any scene is loaded, and LevelPicture is also used by the host to tap a level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The game's scenes in build order, each laid out in code as its scene file would lay it out: the
/// objects, names, tags and children that the scripts look up, their components, and the public
/// fields that the scripts use, wired.
/// </summary>
public static class Scenes
{
	/// <summary>The parking points of each level: one more than the vehicles ArrowTarget hands over.</summary>
	public static readonly int[] Points = { 3, 2, 3, 2, 3, 3, 3, 3, 3, 3 };

	/// <summary>
	/// The order of these AddScene calls is the build order and fixes each index: MainMenu 0,
	/// LevelSelection 1, Loading 2, GamePlay 3, MissionSelection 4, Garage 5, Splash 6. Engine.Load
	/// (0) and any load by index rely on it. Calling Register again swaps the layouts in place and
	/// keeps the indices.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("MainMenu", MainMenuScene);
		Engine.AddScene ("LevelSelection", LevelSelectionScene);
		// The Loading and Splash scenes are a single object holding just their script, with no
		// fields wired.
		Engine.AddScene ("Loading", () => Obj ("Loading").AddComponent<LoadingScene> ());
		Engine.AddScene ("GamePlay", GamePlayScene);
		Engine.AddScene ("MissionSelection", MissionSelectionScene);
		Engine.AddScene ("Garage", GarageScene);
		Engine.AddScene ("Splash", () => Obj ("Splash").AddComponent<SplashScreenScript> ());
	}

	/// <summary>Where level i's picture stands on the level selection, as a screen point to tap.</summary>
	public static Vector3 LevelPicture (int i) => new Vector3 ((i % 5) * 3 - 6, i < 5 ? 2 : -2, 0);

	/// <summary>
	/// Every scene object is made here. The parent is set before SetActive, so an object that is
	/// active under an inactive parent stays out of the hierarchy until the parent is activated.
	/// Awake is skipped during layout, since AwakeAll returns while Engine is loading; Engine
	/// awakes the active objects after the layout method returns, so every field set below is in
	/// place by then.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Names are numbered from 1, so Objs ("Level", 10, board) gives "Level 1" to "Level 10"; a
	/// count of zero gives an empty array.
	/// </summary>
	static GameObject[] Objs (string name, int count, GameObject parent, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all[i] = Obj (name + " " + (i + 1), parent, active);
		return all;
	}

	static Text Label (string name, GameObject parent, bool active = true) => Obj (name, parent, active).AddComponent<Text> ();

	/// <summary>
	/// The SoundManager gets two sources: source on the object itself, and source1 on a child named
	/// after it plus " Music", which carries the music clip. The clips are bare named objects, so
	/// the stub's audio log says which one plays.
	/// </summary>
	static SoundManager Sounds (string name)
	{
		GameObject g = Obj (name);
		SoundManager s = g.AddComponent<SoundManager> ();
		s.source = g.AddComponent<AudioSource> ();
		s.source1 = Obj (name + " Music", g).AddComponent<AudioSource> ();
		s.source1.clip = new AudioClip ("music");
		s.buttonClip = new AudioClip ("click");
		s.horn = new AudioClip ("horn");
		s.gameoverclip = new AudioClip ("game over");
		s.gamecompleteclip = new AudioClip ("game complete");
		s.collision = new AudioClip ("collision");
		s.carbreak = new AudioClip ("car break");
		s.BlastSound = new AudioClip ("blast");
		s.drillSound = new AudioClip ("drill");
		s.cuttersound = new AudioClip ("cutter");
		s.firesound = new AudioClip ("fire");
		return s;
	}

	/// <summary>
	/// Only the Main Panel and Tap Here start active; the steering panel and the three dialogs stay
	/// hidden until a script activates them.
	/// </summary>
	static void MainMenuScene ()
	{
		SoundManager sound = Sounds ("Game play Sound");
		GameObject canvas = Obj ("Canvas");
		GameObject menu = Obj ("Menu", canvas);
		MainMenuScript script = menu.AddComponent<MainMenuScript> ();
		script.sound1 = sound;
		script.panels = new[] { Obj ("Main Panel", canvas), Obj ("Steering Panel", canvas, false) };
		MainMenu dialogs = menu.AddComponent<MainMenu> ();
		dialogs.setting_dialogue = Obj ("Setting Dialogue", canvas, false);
		dialogs.exit_dialoge = Obj ("Exit Dialogue", canvas, false);
		dialogs.rate_us_dialogue = Obj ("Rate Us Dialogue", canvas, false);
		GameObject tap = Obj ("Tap Here", canvas);
		tap.AddComponent<ImageFadeInOut> ().taphere = tap.AddComponent<Image> ();
	}

	static void LevelSelectionScene ()
	{
		SoundManager sound = Sounds ("Game play Sound");
		// The MainCamera tag is what the stub's Camera.main looks up. With the camera at z -10 and
		// unrotated, a tap at LevelPicture (7) = (0, -2, 0) casts from (0, -2, -10) along z and
		// enters the 2 by 2 by 1 box of "Level 8" at its near face, z -0.5, distance 9.5.
		GameObject cam = Obj ("Main Camera", tag: "MainCamera");
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();

		GameObject board = Obj ("Level Board");
		LevelSelectionSceneScript levels = board.AddComponent<LevelSelectionSceneScript> ();
		board.AddComponent<AudioSource> ();
		levels.sound_touch = new AudioClip ("touch");
		// This one Loading object is also given to the vehicle selection below, so both scripts
		// show the same inactive object.
		levels.loading = Obj ("Loading", board, false);
		levels.LevelPictures = Objs ("Level", 10, board);
		levels.Locks = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			levels.LevelPictures[i].transform.position = LevelPicture (i);
			levels.LevelPictures[i].AddComponent<Collider> ().size = new Vector3 (2, 2, 1);
			levels.Locks[i] = Obj ("Lock", levels.LevelPictures[i], false);
		}

		GameObject garage = Obj ("Vehicle Selection");
		LevelSelection vehicles = garage.AddComponent<LevelSelection> ();
		vehicles.sound = sound;
		vehicles.loading = levels.loading;
		vehicles.vehicles = Obj ("Vehicles", garage);
		// The five vehicles are stored in no field; they exist only as inactive children of the
		// Vehicles object.
		Objs ("Vehicle", 5, vehicles.vehicles, false);
		vehicles.vehiclesLock = Obj ("Vehicle Lock", garage, false);
		vehicles.Missions = Obj ("Missions", garage);
		vehicles.defaultmissions = new string[5];
		for (int v = 0; v < 5; v++) {
			// The default mission keys run from "vehicle0mission0" to "vehicle4mission0". The
			// mission groups are named from 0, while the vehicles made by Objs above are named
			// from 1. Each inactive group holds five missions, each with an Animation and an
			// inactive Lock.
			vehicles.defaultmissions[v] = "vehicle" + v + "mission0";
			foreach (GameObject mission in Objs ("Mission", 5, Obj ("Vehicle " + v + " Missions", vehicles.Missions, false))) {
				mission.AddComponent<Animation> ();
				Obj ("Lock", mission, false);
			}
		}
		vehicles.scoretext = Label ("Score", garage);
		vehicles.MissionText = Label ("Missions Done", garage);
	}

	static void MissionSelectionScene ()
	{
		// Both mission locks start active; only the lock dialog is hidden.
		MissionSelection missions = Obj ("Missions").AddComponent<MissionSelection> ();
		missions.mission2_lock = Obj ("Mission 2 Lock");
		missions.mission3_lock = Obj ("Mission 3 Lock");
		missions.lock_dialogue = Obj ("Lock Dialogue", active: false);
	}

	static void GarageScene ()
	{
		GameObject garage = Obj ("Garage");
		MyLevelSelection s = garage.AddComponent<MyLevelSelection> ();
		s.shatter_anim = Obj ("Box", garage).AddComponent<Animator> ();
		s.btn_open = Obj ("Open", garage);
		s.vehicles = Objs ("Car", 5, garage, false);
		s.car_lock_image = Obj ("Car Lock", garage);
		s.play = Obj ("Play", garage, false);
		s.owned_image = Obj ("Owned", garage, false);
		// Only the Main Screen starts active. The five level screens, 25 play buttons and 25 level
		// locks all sit under the inactive Mission Screen: the locks are active within it and the
		// play buttons are not.
		s.canvases = new[] { Obj ("Main Screen", garage), Obj ("Mission Screen", garage, false) };
		s.level_screens = Objs ("Level Screen", 5, s.canvases[1], false);
		s.btn_play = Objs ("Play Level", 25, s.canvases[1], false);
		s.btn_lock = Objs ("Level Lock", 25, s.canvases[1]);
		s.cash = Label ("Cash", garage);
	}

	static void GamePlayScene ()
	{
		// Two SoundManagers are made. The one named "SoundManager" is wired into the scripts
		// below; "Game play Sound" bears the menu scenes' name and is wired to nothing here.
		SoundManager sound = Sounds ("SoundManager");
		Sounds ("Game play Sound");
		Obj ("Constants").AddComponent<Constants> ();

		GameObject cam = Obj ("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera> ();
		// SmoothFollow gets no target here, and the stub's Update returns while target is null, so
		// the camera stays put until a target is set.
		SmoothFollow follow = cam.AddComponent<SmoothFollow> ();
		CameraController camcontrol = Obj ("Camera Controller").AddComponent<CameraController> ();
		camcontrol.MainCam = cam;

		GameObject ui = Obj ("Canvas");
		// Controls start inactive and are shared by GameController, DialogeCompletionScript and
		// each car's ArrowTarget and PerfectParking.
		GameObject controls = Obj ("Controls", ui, false);
		Slider gear = Obj ("Gear Box", controls).AddComponent<Slider> ();
		gear.value = 1;
		Image fill = Obj ("Parking Fill", ui).AddComponent<Image> ();
		fill.fillAmount = 0;
		GameObject parkingText = Obj ("Parking Text", ui, false);
		Text timerText = Label ("Timer", ui);
		GameObject rateUs = Obj ("Rate Us Dialogue", ui, false);
		Obj ("Rate Us").AddComponent<RateUsScript> ().rateusdialoge = rateUs;
		GameObject names = Obj ("Names", ui);
		names.AddComponent<Image> ();
		names.transform.localPosition = new Vector3 (-800.9f, 0, 0);
		GameObject objective = Obj ("Objective Dialogue", ui);
		objective.AddComponent<Animation> ();
		objective.AddComponent<DialogeCompletionScript> ().controls = controls;
		GameObject count = Obj ("Start Count", ui);
		Objs ("Count", 4, count);

		GameObject gc = Obj ("Game Controller");
		GameController game = gc.AddComponent<GameController> ();
		gc.AddComponent<RewardedVideo> ();
		GameCompleteScript complete = Obj ("Game Complete").AddComponent<GameCompleteScript> ();
		// The Timer and GameCompleteScript refer to each other through timer.gamecompscript and
		// complete.time, and both hold the Timer label's object.
		Timer timer = timerText.gameObject.AddComponent<Timer> ();
		timer.text = timerText.gameObject;
		timer.gamecompscript = complete;
		complete.levelcomp = Obj ("Level Complete", ui, false);
		complete.NextBtn = Obj ("Next", complete.levelcomp);
		complete.levelfail = Obj ("Level Fail", ui, false);
		complete.timeup = Obj ("Time Up", ui, false);
		// One crash dialog object serves both GameCompleteScript and GameController.
		complete.crasheddialoge = game.crasheddialoge = Obj ("Crashed Dialogue", ui, false);
		complete.time = timer;
		complete.timer = timerText.gameObject;
		complete.timerTextFinal = Label ("Final Time", ui, false).gameObject;
		complete.score = Label ("Score", ui, false).gameObject;
		complete.sound1 = sound;

		game.pausedialog = Obj ("Pause Dialogue", ui, false);
		game.rateusdialoge = rateUs;
		game.rewindbtns = Obj ("Rewind Buttons", ui, false);
		Objs ("Rewind Button", 2, game.rewindbtns);
		game.smooth = follow;
		game.sound1 = sound;
		game.horn = Obj ("Horn", controls);
		game.gamecond = complete;
		game.controllers = controls;
		game.steerg_controls = new[] { Obj ("Steering Wheel", controls), Obj ("Steering Buttons", controls), Obj ("Tilt", controls) };
		game.my_gear_box = gear;
		game.forward_image = Obj ("Forward", controls);
		game.backward_image = Obj ("Backward", controls);

		GameObject levels = Obj ("Level Manager");
		LevelManager1 manager = levels.AddComponent<LevelManager1> ();
		// Level l + 1 is child l of Level Manager, in order, as Player.NextPoint expects when it
		// takes child LevelNo - 1. Point p of level l stands at x = 40p - 40 and z = 30l: level 1
		// has three points at x -40, 0 and 40, all at z 0. Levels and points start inactive.
		for (int l = 0; l < 10; l++) {
			GameObject level = Obj ("Level " + (l + 1), levels, false);
			for (int p = 0; p < Points[l]; p++) {
				GameObject point = Obj ("Point " + (p + 1), level, false);
				point.transform.position = new Vector3 (40 * p - 40, -29, 30 * l);
				// Each point gets four bay colliders tagged "park1" to "park4", one at each
				// corner: bay 1 at (-1, 0, 2), bay 2 at (1, 0, 2), bay 3 at (-1, 0, -2), bay 4 at
				// (1, 0, -2).
				for (int b = 1; b <= 4; b++) {
					GameObject bay = Obj ("Bay " + b, point, tag: "park" + b);
					bay.transform.localPosition = new Vector3 (b % 2 == 0 ? 1 : -1, 0, b <= 2 ? 2 : -2);
					bay.AddComponent<Collider> ();
				}
			}
		}
		SelectVehicle select = Obj ("Vehicles").AddComponent<SelectVehicle> ();
		select.camcontrol = camcontrol;
		select.gamecontrol = game;
		manager.maincam = cam;
		manager.StartCount = count;
		manager.names = names;
		manager.objectivedialoge = objective;
		manager.vehicle = select;

		// Builds one car under the Vehicles object. As a local function it reaches select, levels,
		// complete, camcontrol and the UI objects made above, so it can only be called after they
		// exist. Each car gets its own ArrowTarget and PerfectParking, but all of them share the
		// scene's controls, parking text, fill and GameCompleteScript.
		GameObject Vehicle (string name, string tag, bool active)
		{
			GameObject car = Obj (name, select.gameObject, active, tag);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ().size = new Vector3 (2, 1.5f, 4);
			car.AddComponent<EVP.VehicleStandardInput> ();
			car.AddComponent<EVP.RigidbodyPause> ();
			// CameraViews ends with four children: the "View 1" made here, which holds two
			// disabled mirror cameras, then "View 1", "View 2" and "View 3" from Objs, so two
			// children share the name "View 1".
			GameObject views = Obj ("CameraViews", car);
			foreach (GameObject mirror in Objs ("Mirror", 2, Obj ("View 1", views)))
				mirror.AddComponent<Camera> ().enabled = false;
			Objs ("View", 3, views);
			foreach (GameObject wheel in Objs ("Wheel", 4, Obj ("Tyre", car)))
				Obj ("Wheel Mesh", wheel);
			Obj ("Back Lights", Obj ("Componets", car), false);
			ArrowTarget arrow = Obj ("Arrow", car).AddComponent<ArrowTarget> ();
			arrow.levelmanager = levels;
			arrow.vehicle = select;
			arrow.gamecond = complete;
			arrow.camcontroller = camcontrol;
			arrow.controls = controls;
			PerfectParking park = car.AddComponent<PerfectParking> ();
			park.camcontrol = camcontrol;
			park.text = parkingText;
			park.gamecond = complete;
			park.sound = sound;
			park.arrow = arrow;
			park.controls = controls;
			park.parkingimage = fill.gameObject;
			return car;
		}
		// This is the only active car and the only one tagged "Maincar", the tag that
		// checkObstackle tests.
		GameObject player = Vehicle ("Player Car", "Maincar", true);
		player.transform.position = new Vector3 (0, -29, -20);
		TireMove tires = player.AddComponent<TireMove> ();
		tires.wheels = new GameObject[4];
		for (int w = 0; w < 4; w++)
			tires.wheels[w] = player.transform.FindChild ("Tyre").GetChild (w).GetChild (0).gameObject;
		select.vehicles = new GameObject[10];
		// The ten selectable cars are built inactive and untagged: index 9 is "Monster Truck", the
		// rest "Car 0" to "Car 8". The player car is not among them.
		for (int v = 0; v < 10; v++)
			select.vehicles[v] = Vehicle (v == 9 ? "Monster Truck" : "Car " + v, "Untagged", false);

		GameObject traffic = Obj ("Traffic Car", tag: "TrafficCar");
		traffic.transform.position = new Vector3 (200, -29, -200);
		traffic.AddComponent<Collider> ().size = new Vector3 (2, 1.5f, 4);
		traffic.AddComponent<hoMove> ();
		TrafficManager drive = traffic.AddComponent<TrafficManager> ();
		drive.event_point = Obj ("Event Point", traffic).transform;
		// The event point sits 0.5 ahead of the front face: the collider is 4 deep, so the face is
		// at z 2 and the point at 2.5. The bus below does the same with a 10-deep box, face 5 and
		// point 5.5.
		drive.event_point.localPosition = new Vector3 (0, 0, 2.5f);
		drive.wheels = Objs ("Wheel", 4, traffic);

		GameObject bus = Obj ("Bus", tag: "Traffic");
		bus.transform.position = new Vector3 (-200, -29, -200);
		bus.AddComponent<Collider> ().size = new Vector3 (3, 3, 10);
		BusManager busDrive = bus.AddComponent<BusManager> ();
		busDrive.moving = bus.AddComponent<hoMove> ();
		busDrive.event_point = Obj ("Event Point", bus).transform;
		busDrive.event_point.localPosition = new Vector3 (0, 0, 5.5f);

		GameObject obstacle = Obj ("Obstacle");
		obstacle.transform.position = new Vector3 (0, -29, 60);
		obstacle.AddComponent<Collider> ();
		// The obstacle's collider keeps the default size of one.
		obstacle.AddComponent<checkObstackle> ().gamecond = complete;

		Obj ("Game Finish").AddComponent<GameFinish> ();
		Obj ("Internal Camera").AddComponent<InternalCamScript> ();
		// The spawn point carries only a gizmo of size 2 in red; nothing else in this layout
		// refers to it.
		GizmoObject spawn = Obj ("Spawn Point").AddComponent<GizmoObject> ();
		spawn.GSize = 2;
		spawn.GColor = Color.red;
	}
}
