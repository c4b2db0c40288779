/*
 * Switches between home screen, overview and zoom view. Each transition updates the GUI, the
 * nature view mode, the animals, the tools and the sound. Use keeps MainCamera equal to the single
 * enabled map camera, which ScreenShotCameraController renders. Start enables the overview camera
 * and defers the home screen by one frame.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the game between home screen, overview and zoom view; only the camera in use is enabled.
/// </summary>
public class CameraController : SingleBehaviour<CameraController>
{
	[HideInInspector]
	public Camera MainCamera;
	public OverViewCameraController overviewCamera;
	public ZoomViewCameraController zoomviewCamera;

	void Start()
	{
		Use(overviewCamera.camera);
		StartCoroutine(ShowHomeScreen());
	}

	/// <summary>
	/// Waits a frame so every Start has run first.
	/// </summary>
	IEnumerator ShowHomeScreen()
	{
		yield return null;
		GuiController.Instance.ShowHomeScreen();
	}

	void Use(Camera cam)
	{
		MainCamera = cam;
		// The cameras are compared by reference; a camera that is neither of the two would disable
		// both.
		overviewCamera.camera.enabled = cam == overviewCamera.camera;
		zoomviewCamera.camera.enabled = cam == zoomviewCamera.camera;
	}

	void Play(SAEffect effect)
	{
		SimplyAudio.Instance.PlayEffect(effect);
	}

	public void SwitchToOverviewFromHome()
	{
		GuiController.Instance.HideHomeScreen();
		GuiController.Instance.ShowOverViewToolBar();
		GuiController.Instance.EnableOverViewToolBar();
		Play(AudioHub.Instance.LeaveHomeScreenSwosh);
	}

	public void SwitchToHomeFromOverview()
	{
		GuiController.Instance.HideOverViewToolBar();
		GuiController.Instance.ShowHomeScreen();
		Play(AudioHub.Instance.GotoHomeScreenSwosh);
	}

	public void SwitchToZoomView(Vector3 mapPos)
	{
		// ViewMode changes before the animals are swapped, so animals spawned afterwards pick the
		// zoom version in their constructor.
		NatureController.Instance.ViewMode = NatureViewMode.ZoomView;
		zoomviewCamera.AimAt(mapPos);
		Use(zoomviewCamera.camera);
		GuiController.Instance.HideOverViewToolBar();
		GuiController.Instance.ShowZoomViewGUI();
		AnimalController.Instance.ShowZoomViewAnimals();
		ToolController.Instance.SelectTool(null, false);
		Play(AudioHub.Instance.ZoomIn);
	}

	public void SwitchToOverviewFromZoom()
	{
		NatureController.Instance.ViewMode = NatureViewMode.OverView;
		overviewCamera.Reset();
		Use(overviewCamera.camera);
		GuiController.Instance.HideZoomViewGUI();
		GuiController.Instance.ShowOverViewToolBar();
		GuiController.Instance.EnableOverViewToolBar();
		AnimalController.Instance.ShowOverViewAnimals();
		Play(AudioHub.Instance.ZoomBack);
	}
}
