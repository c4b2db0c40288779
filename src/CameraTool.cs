/*
 * Camera tool of the zoom view. Selecting it opens the photo preview for capture. While this tool
 * is current, Update takes one screenshot on the first release over the preview background. The
 * capturing flag allows only one shot per EnablePhotoCapture.
 */
using UnityEngine;

/// <summary>
/// While selected, a tap on the full-screen preview background takes a photo.
/// </summary>
public class CameraTool : NatureTool
{
	bool capturing;

	public override SAEffect SelectEffect { get { return AudioHub.Instance.SelectCamera; } }

	public override void Select()
	{
		EnablePhotoCapture();
	}

	public override void Deselect()
	{
		PhotoPreview.Instance.Background.Disable();
	}

	public void EnablePhotoCapture()
	{
		capturing = true;
		GuiController.Instance.EnablePhotoPreview();
	}

	void Update()
	{
		if (capturing && ToolController.Instance.currentTool == this && PhotoPreview.Instance.Background.OnPressRelease)
		{
			capturing = false;
			ScreenShotCameraController.Instance.TakeScreenShot();
			Play(AudioHub.Instance.TakePhoto);
			GuiController.Instance.ShowPhotoPreview();
		}
	}
}
