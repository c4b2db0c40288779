/*
 * A play button that appears after a delay by fading its shader alpha in while scaling up, then
 * enables itself and raises OnPlayButtonIntroDone. Hide stops the intro and runs an outro that
 * grows and fades the button before disabling it. Update quits the app on the back key and, once
 * an animation has finished, eases the scale down while pressed and back to rest when released.
 */
using System.Collections;
using UnityEngine;

public class PlayButton : Button
{
	public AnimationCurve OutCurve;
	Renderer rend;
	private float orgScale = 0;
	private STColliderButton btn;
	bool animationDone = false;
	bool started = false;
	public delegate void PlayButtonDelegate();
	public event PlayButtonDelegate OnPlayButtonIntroDone;
	
	private Material mat;
	int _Alpha;
	public float alpha;

	void Start()
	{
		// The guard lets Show run initialization early; the later engine call to Start then
		// returns at once.
		if (started) return;
		started = true;
		base.Start();
		this.orgScale = trans.localScale.x;
		rend = this.renderer;
		rend.enabled = false;
		this.animationDone = false;
		mat = rend.material;
		// Caches the shader property ID so that each frame's SetFloat avoids a lookup by string.
		_Alpha = Shader.PropertyToID("_Alpha");
		alpha = 0;
	}
	
	public void Show()
	{
		if (!started) Start();
		alpha = 0;
		rend.enabled = false;
		this.animationDone = false;
		StartCoroutine(Intro());
	}
	
	public void Hide()
	{
		// Stops a running intro so it cannot enable the button or raise the event after hiding.
		StopAllCoroutines();
		alpha = 1;
		rend.enabled = true;
		this.animationDone = false;
		StartCoroutine(Outro());
	}
	
	IEnumerator Intro()
	{
		yield return new WaitForSeconds(1.42f);
		rend.enabled = true;
		float t = 0;
		float d = 0.68f;
		while(t < d)
		{
			t += Time.deltaTime;
			// The button grows from 0.1 below its rest scale; for a rest scale of 1, it goes from
			// 0.9 to 1 as the alpha goes from 0 to 1.
			float begin = orgScale - 0.1f;
			float progress = Ease.SineEaseIn(t, 0f, 1f, d);
			float s = Mathf.Lerp(begin, orgScale, progress);
			trans.localScale = new Vector3(s, s, s);
			alpha = progress;
			mat.SetFloat(_Alpha, alpha);
			yield return new WaitForEndOfFrame();
		}
		// Sets the exact end values after the loop, whatever the last frame's progress was.
		alpha = 1;
		mat.SetFloat(_Alpha, alpha);
		trans.localScale = new Vector3(orgScale, orgScale, orgScale);
		animationDone = true;
		
		// The button accepts input only after the intro, and listeners are notified at the same
		// point.
		this.Enable();
		if (OnPlayButtonIntroDone != null) OnPlayButtonIntroDone();
	}
	
	IEnumerator Outro()
	{
		float t = 0;
		float d = 0.68f;
		float startS = trans.localScale.x;
		// The outro grows the button to 0.2 above its rest scale while its alpha goes to 0.
		float endS = orgScale + 0.2f;
		while(t < d)
		{
			t += Time.deltaTime;
			float progress = Ease.SineEaseOut(t, 0f, 1f, d);
			float s = Mathf.Lerp(startS, endS, progress);
			trans.localScale = new Vector3(s, s, s);
			alpha = 1 - progress;
			mat.SetFloat(_Alpha, alpha);
			yield return new WaitForEndOfFrame();
		}
		alpha = 0;
		mat.SetFloat(_Alpha, alpha);
		trans.localScale = new Vector3(endS, endS, endS);
		animationDone = true;
		this.Disable();
		rend.enabled = false;
	}	
	
	void Update()
	{
		// The back key (delivered as Escape) quits only when the parental lock is not visible and
		// touch input is enabled.
		if (!ParentalLock.visible && TouchButton.enabled && Input.GetKeyUp(KeyCode.Escape))
		{
			Debug.Log(string.Format("PlayButton.Update() -> Received backbutton: ParentalLock.visible: {0}, TouchButton.enabled: {1}, Input.GetKeyUp(KeyCode.Escape: {2}. Will Quit App!", ParentalLock.visible, TouchButton.enabled, Input.GetKeyUp(KeyCode.Escape)));
			Application.Quit();
		}
		
		if (!animationDone) return;
		if (Pressed)
		{
			float s = trans.localScale.x;
			// Moves 30% of the remaining gap each frame toward a scale 0.4 below rest; from a rest
			// scale of 1, the first frame gives 0.88.
			s += ((orgScale-0.4f) - s) * 0.3f;
			trans.localScale = new Vector3(s,s,s);
		}
		else 
		{
			float s = trans.localScale.x;
			s += (orgScale - s) * 0.3f;
			trans.localScale = new Vector3(s,s,s);
		}
	}
}
