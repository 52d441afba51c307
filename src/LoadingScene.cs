/*
 * Starts loading the "GamePlay" scene in the background and logs once the load has finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {
	
	// Use this for initialization
	IEnumerator Start () {

		AsyncOperation async=Application.LoadLevelAsync("GamePlay");
		yield return async;
		
		Debug.Log("Loading complete");
		
		
	}
}
