/*
 * Fades the taphere image in and out over and over by changing only its alpha. fadeIn raises alpha
 * from 0 to 1 in eleven steps, waits 0.2 seconds, then starts fadeOut, which lowers it back and
 * starts fadeIn again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFadeInOut : MonoBehaviour {

	public Image taphere;
	public float fadeInTime=2.0f;
	public float fadeOutTime=2.0f;

	private IEnumerator fadeIn()
	{
		float f=0;
		
		while(f<=10)
		{
			taphere.color=new Color(taphere.color.r,taphere.color.g,taphere.color.b,f/10);
			// Each step waits a tenth of fadeInTime, so the default 2.0 gives 0.2-second steps.
			yield return new WaitForSeconds(fadeInTime/10);
			f++;
		}

		yield return new WaitForSeconds(0.2f);

		StartCoroutine(fadeOut());
	}
	
	private IEnumerator fadeOut()
	{
		float f=10;
		
		while(f>=0)
		{
			taphere.color=new Color(taphere.color.r,taphere.color.g,taphere.color.b,f/10);
			yield return new WaitForSeconds(fadeOutTime/10);
			f--;
		}

		StartCoroutine(fadeIn());
	}
	
	void Start(){
		StartCoroutine(fadeIn());
	}

	void Update () {
	
	}
}
