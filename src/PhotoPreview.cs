/*
 * Shows the last screenshot as a photo preview that eases up from one screen height below a tool
 * indicator, with a small random tilt, over a semi-transparent background. Show and Hide start the
 * background fade through SimplyTween and set the direction that Update uses to advance or rewind
 * the preview time. Both gate re-entry on finishedAnimation, which coroutines set after fixed
 * delays. SetToolIndicator must supply a target before Update moves anything. Hiding disables the
 * background and re-enables photo capture on the current CameraTool.
 */
using UnityEngine;
using System.Collections;

public class PhotoPreview : SingleBehaviour<PhotoPreview>
{
	Transform trans;
	
	public float PreviewDuration = 1.5f;
	public float MaxBackgroundAlpha = 0.5f;
	public Transform Preview;
	public Button Background;
	Transform photoIndicator;
	public AnimationCurve BackgroundFadeInCurve;
	public AnimationCurve BackgroundFadeOutCurve;
	Camera guiCam;
	Quaternion targetRot;
	Quaternion baseRot;
	Renderer rend;
	float previewTime;
	float camVertical;
	/// <summary>
	/// Holds 1 while showing and -1 while hiding. It stays 0 before the first Show, which freezes
	/// previewTime in Update.
	/// </summary>
	int direction = 0;
	/// <summary>
	/// Stays false from a Show or Hide call until its coroutine finishes, so any call made during a
	/// transition is ignored.
	/// </summary>
	bool finishedAnimation = true;
	
	
	// Use this for initialization
	void Start ()
	{
		guiCam = SingleBehaviour<GuiController>.Instance.GuiCamera;
		camVertical = guiCam.orthographicSize;
		// The half-width of the view follows from the aspect ratio: an orthographic size of 5 on a
		// 1920x1080 screen gives 5 * 1.778 = 8.89. The smaller half-extent (5) then sets the
		// preview scale to 7.65.
		float camHorizontal = camVertical * ((float)Screen.width / Screen.height);
		float backgroundSize = Mathf.Min(camVertical, camHorizontal);
		
		// Setup preview transform
		Preview.localPosition = Vector3.zero;
		Preview.localScale = Vec3.Uniform(backgroundSize * 1.53f);
		Preview.gameObject.SetActive(false);
		
		// Setup background transform
		Background.transform.localScale = Vec3.Uniform(Mathf.Max(camVertical, camHorizontal) * 3f);
		Background.renderer.enabled = false;
		// The background's starting rotation becomes the untilted pose that the preview rotates
		// away from in Update.
		baseRot = Background.transform.localRotation;
	}
	
	public void EnableBackground()
	{
		Background.Enable();
	}
	
	public void Hide()
	{
		if (direction == -1 || !finishedAnimation) return;
		direction = -1;
		SingleBehaviour<SimplyTween>.Instance.StartTween(BackgroundFadeOutUpdate, PreviewDuration, BackgroundFadeOutCurve);
		finishedAnimation = false;
		// Disables the background half a second after the fade duration ends.
		StartCoroutine( WaitAndDisableBackground(PreviewDuration + 0.5f) );
	}
	
	IEnumerator WaitAndDisableBackground(float time)
	{
		yield return new WaitForSeconds(time);
		finishedAnimation = true;
		Background.renderer.enabled = false;
		Background.Disable();
		CameraTool cam = SingleBehaviour<ToolController>.Instance.currentTool as CameraTool;
		if (cam != null) cam.EnablePhotoCapture();
	}
	
	IEnumerator WaitAndMarkFinished(float time)
	{
		yield return new WaitForSeconds(time);
		finishedAnimation = true;
	}
	
	public void Show()
	{
		if (direction == 1 || !finishedAnimation) return;
		SingleBehaviour<SimplyTween>.Instance.StartTween(BackgroundFadeInUpdate, 0.5f, BackgroundFadeInCurve);
		StartCoroutine(WaitAndMarkFinished(0.5f));
		finishedAnimation = false;
		// Picks a random tilt between -5 and 5 degrees around the view axis for the preview to
		// settle at.
		targetRot = Quaternion.Euler(Vector3.forward * Random.Range(-5f,5f));
		direction = 1;
		Preview.gameObject.SetActive(true);
		// Writes to the shared material, so any other renderer that uses this material also shows
		// the screenshot.
		Preview.renderer.sharedMaterial.mainTexture = SingleBehaviour<ScreenShotCameraController>.Instance.LastScreenShot;
		
		Background.Enable();
		Background.renderer.enabled = true;
	}
	
	bool BackgroundFadeInUpdate(float progress)
	{
		Color bgColor = Background.renderer.material.color;
		// Background alpha scales with tween progress; with MaxBackgroundAlpha 0.5, a progress of
		// 0.6 gives 0.3.
		bgColor.a = MaxBackgroundAlpha * progress;
		Background.renderer.material.color = bgColor;
		return true;
	}
	
	bool BackgroundFadeOutUpdate(float progress)
	{
		// At a progress of exactly 1, it returns false without writing the color.
		if (progress == 1) return false;
		Color bgColor = Background.renderer.material.color;
		bgColor.a = MaxBackgroundAlpha * progress;
		Background.renderer.material.color = bgColor;
		return true;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		
		if (photoIndicator != null)
		{			
			// With a PreviewDuration of 1.5 and direction 1, the time grows by deltaTime each
			// frame and stops at 1.5. Hiding runs it back down to 0.
			previewTime = Mathf.Clamp(previewTime + Time.deltaTime * direction, 0f, PreviewDuration);
			Vector3 to = photoIndicator.position;
			// The start point sits two half-heights below the indicator, a full view height lower,
			// so the preview rises from off-screen.
			Vector3 from = to - Vector3.up * (camVertical * 2);
			
			Vector3 camPos = guiCam.transform.position;
			// Both points are placed just past the near clip plane, in front of other GUI content.
			from.z = to.z = camPos.z + guiCam.nearClipPlane * 1.1f;
			
			Background.transform.position = to + Vector3.forward;
			// BackEaseOut overshoots slightly before settling, so the preview briefly rises past
			// the indicator.
			float easeValue = Ease.BackEaseOut(previewTime, 0f, 1f, PreviewDuration);
			Preview.position = from + (to - from)*easeValue;
			Preview.localRotation = Quaternion.Lerp(baseRot, targetRot, easeValue);
			
			// Once hiding has run the time back to 0, the preview object is deactivated.
			if (previewTime == 0 && Preview.gameObject.activeSelf)
			{
				Preview.gameObject.SetActive(false);
			}
			
			// A tap released on the background, while the preview is fully shown, asks the
			// GuiController to hide the preview.
			if (previewTime == PreviewDuration && Background.OnPressRelease)
			{
				SingleBehaviour<GuiController>.Instance.HidePhotoPreview();
			}
		}
	}
	
	public void SetToolIndicator(Transform trans)
	{
		photoIndicator = trans;
	}
}
