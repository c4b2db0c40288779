using UnityEngine;

/// <summary>
/// Drags the magnifying glass; let go over the map, it zooms in on the point under its centre.
/// </summary>
public class ZoomTool : NatureTool
{
	public override SAEffect SelectEffect { get { return AudioHub.Instance.SelectMagnifier; } }

	public override void BeginDrag(STTouch touch)
	{
		GuiController.Instance.magnifyingGlass.Enable();
		Play(AudioHub.Instance.GrabMagnifier);
	}

	public override void Drag(STTouch touch)
	{
		GuiController gui = GuiController.Instance;
		gui.magnifyingGlass.MoveTo(gui.GuiCamera.ScreenToWorldPoint(touch.Position), touch.Position);
	}

	public override void EndDrag(STTouch touch)
	{
		MagnifyingGlass glass = GuiController.Instance.magnifyingGlass;
		if (glass.MagnifierOut)
		{
			CameraController.Instance.SwitchToZoomView(ToolController.Instance.ScreenToMapPos(glass.ScreenCoordCenterMagnifier()));
		}
		else
		{
			Play(AudioHub.Instance.PutBackMagnifier);
		}
		glass.Disable();
	}
}
