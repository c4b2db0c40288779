/// <summary>
/// A button of the zoom view: shown, it takes touches and its view grows in; hidden, the reverse.
/// </summary>
public class ZoomViewButton : Button
{
	public void Show()
	{
		Enable();
		view.Show(0);
	}

	public void Hide()
	{
		Disable();
		view.Hide(0);
	}
}
