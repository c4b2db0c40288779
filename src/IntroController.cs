/*
 * Starts the application facade, picks an intro video sized to the screen height, and asks the
 * facade to play it two frames later. When the app resumes after that request, it loads the
 * "Loader" scene.
 */
using UnityEngine;
using TelvelixGrowTool;
using System.Collections;

public class IntroController : MonoBehaviour
{
	bool waitingForVideo = false;
	// Use this for initialization
	void Start ()
	{
		Facade.OnApplicationStart();
		
		var clip = "TelvelixNature_Low.mp4";
		// Screen heights of 800 or more get the high clip, 600 to 799 the medium clip, and
		// anything lower keeps the low clip; for example, a 720-pixel-tall screen plays the medium
		// clip.
		if(Screen.height >= 800)
		{
			clip = "TelvelixNature_High.mp4";
		}
		else if(Screen.height >= 600)
		{
			clip = "TelvelixNature_Medium.mp4";
		}
		waitingForVideo = false;
		StartCoroutine(PlayMovie(clip));
	}
	
	IEnumerator PlayMovie(string clipName)
	{
		// Waits for two end-of-frame points after Start before the play request is issued.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		waitingForVideo = true;
		Facade.PlayIntroMovie(clipName);
	}
	
	void OnApplicationPause(bool pause)
	{
		// Only a resume that follows the play request loads the next scene; a resume before it
		// does nothing.
		if(waitingForVideo && pause == false)
		{
			Application.LoadLevel("Loader");
		}
	}
}
