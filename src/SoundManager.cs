/*
 * Plays game audio through two AudioSources. Short effects are layered with PlayOneShot on source,
 * while the collision, drill and cutter sounds are assigned as source's clip and started or
 * stopped with Play and Stop. The background music on source1 is only ever stopped here.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource source;
	public AudioSource source1;
	public  AudioClip buttonClip,horn,gameoverclip,gamecompleteclip,collision,carbreak,BlastSound,drillSound,cuttersound,firesound;
	void Start () {
		
	}

	void Update () {
		
	}

	public void BlastSoundPlay(){
		source.PlayOneShot (BlastSound);
	}
	public void hornSound(){
		Debug.Log ("horn sound play");
		source.PlayOneShot(horn);
	}

	public void playClickSound(){
		source.PlayOneShot(buttonClip);
	}
	public void playGameOverClip(){
		source.PlayOneShot(gameoverclip);
	}
	public void playGameCompClip(){
		source.PlayOneShot(gamecompleteclip);
	}

	public void playCollision(){
		
		Debug.Log ("on play sound");

		// Assigning the clip replaces any drill or cutter clip on source, so these three cannot
		// play together; PlayOneShot effects ignore the clip field.
		source.clip = collision;
		source.Play ();

	}
		
	/// <summary>
	/// Only source1 is stopped, so effects on source keep playing.
	/// </summary>
	public void stopbackgroundmusic(){
		source1.Stop ();
	}

	public void StopCollisionSound(){
		
		Debug.Log ("on stop sound");
		source.clip = collision;
		// Stop acts on the whole source, so it also ends a drill or cutter sound started there
		// with Play.
		source.Stop ();

	}
		
	public void playCarBreak(){
		source.PlayOneShot(carbreak);
	}
		
	public void drillSoundPlay(){
		source.clip = drillSound;
		source.Play ();
	}
	public void cutterSoundPlay(){
		source.clip = cuttersound;
		source.Play ();
	}

	public void drillSoundStop(){
		source.clip = drillSound;
		source.Stop ();
	}
	public void cutterSoundStop(){
		source.clip = cuttersound;
		source.Stop ();
	}

	public void FireSound(){
		source.PlayOneShot(firesound);
	}
}
