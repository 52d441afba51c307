using UnityEngine;

/// <summary>
/// What a player and the engine deliver in the gameplay scene: the animation events of the level's
/// start, and the drive onto a parking point with its bay contacts.
/// </summary>
public static class Player
{
	/// <summary>The first of type T in the loaded scene, active or not.</summary>
	public static T Find<T> () => Object.FindObjectOfType<T> (true);

	/// <summary>The level name slides in and out, the objective dialog ends, and the count runs.</summary>
	public static void StartLevel ()
	{
		GameObject manager = Find<LevelManager1> ().gameObject;
		manager.SendMessage ("MoveTheLevelNumber");
		Engine.Run (3.6f);
		Find<DialogeCompletionScript> ().SendMessage ("CompleteAnimation");
		manager.SendMessage ("StartCountMethod");
		Engine.Run (1.1f);
	}

	/// <summary>The level's point that the arrow shows, or null when none is left.</summary>
	public static Transform NextPoint ()
	{
		Transform level = Find<LevelManager1> ().transform.GetChild (PlayerPrefs.GetInt ("LevelNo") - 1);
		return level.childCount > 0 ? level.GetChild (0) : null;
	}

	/// <summary>Drives the car in play onto the next point and holds it in the four bays until the point is taken.</summary>
	public static void Park ()
	{
		GameController game = Find<GameController> ();
		Transform point = NextPoint ();
		game.btnDown ();
		game.vehicle.transform.position = point.position;
		game.btnUp ();
		game.ApplyBreak ();
		for (int frame = 0; frame < 300 && point; frame++) {
			for (int b = 0; b < point.childCount; b++)
				game.vehicle.SendMessage ("OnTriggerStay", point.GetChild (b).GetComponent<Collider> ());
			Engine.Step ();
		}
		game.RemoveBreak ();
	}
}
