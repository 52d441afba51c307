using UnityEngine;

public class DialogeCompletionScript : MonoBehaviour {

	public GameObject controls;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Turns the controls back on; nothing in this class turns them off.
	/// </summary>
	public void CompleteAnimation()
	{
		controls.SetActive(true);
	}
}
