/// <summary>
/// Leaves the zoom view, on release or on the back key.
/// </summary>
public class BackButton : ZoomViewButton
{
	public void Start()
	{
		base.Start();
		TouchButton.OnSTColliderButtonRelease += OnRelease;
		OnDoBack += SingleBehaviour<CameraController>.Instance.SwitchToOverviewFromZoom;
	}

	void OnRelease(STColliderButton button, STTouch touch)
	{
		SingleBehaviour<CameraController>.Instance.SwitchToOverviewFromZoom();
	}
}
