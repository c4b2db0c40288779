/// <summary>
/// Toggles the camera tool (ZoomInToolBar reads its press); the photo preview slides onto it.
/// </summary>
public class CameraButton : ZoomViewButton
{
	public void Start()
	{
		base.Start();
		SingleBehaviour<PhotoPreview>.Instance.SetToolIndicator(transform);
	}
}
