using UnityEngine;

/// <summary>
/// Static state shared across scripts. Statics outlive scene loads, so Start resets them each time
/// a scene with this component starts.
/// </summary>
public class Constants : MonoBehaviour
{
	public static bool gamePause;//gets and sets the pause of the game.
	
	public static int rateuscounter;//gets and sets the rateus counter.
	
	public static bool gameplaynow;//gets and sets the game-play state.
	
	public static bool gameStart;//gets and sets the game starting of the game.
	
	public static int Activevehcilenum =-1;//gets and sets the active vehicle number.
	
	/// <summary>
	/// Counts the parking points reached; it is 0 until the first SetParking.
	/// </summary>
	public static int parkingpointnumber;//gets and sets the numbers of parking points.

    // Use this for initialization
    void Start()
    {
		gameplaynow = false;
		gamePause = false;
		rateuscounter = 0;
		Activevehcilenum = -1;
		gameStart = false;
		parkingpointnumber = 0;
        Debug.Log("game start value in constants : " + gameStart);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
