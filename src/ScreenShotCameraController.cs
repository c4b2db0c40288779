/*
 * Allocates a screen-sized LastScreenShot texture and renders CameraController's active camera.
 */
using UnityEngine;

public class ScreenShotCameraController : SingleBehaviour<ScreenShotCameraController>
{
	[HideInInspector]
	public Texture2D LastScreenShot;

	public void TakeScreenShot()
	{
		LastScreenShot = new Texture2D(Screen.width, Screen.height);
		CameraController.Instance.MainCamera.Render();
	}
}
