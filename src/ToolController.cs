using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the selected tool and hands it the drag of a touch that no button took.
/// </summary>
public class ToolController : SingleBehaviour<ToolController>
{
	public NatureTool currentTool;
	STTouch touch;

	void Start()
	{
		SimplyTouch.Instance.AddTouchDelegate(OnTouch, 10);
	}

	public void SelectTool(NatureTool tool, bool playSound)
	{
		EndDrag();
		if (currentTool != null)
		{
			currentTool.Deselect();
		}
		currentTool = tool;
		if (tool != null)
		{
			tool.Select();
			if (playSound)
			{
				SimplyAudio.Instance.PlayEffect(tool.SelectEffect);
			}
		}
	}

	public void BeginDrag(STTouch t)
	{
		touch = t;
		touch.Owner = this;
		currentTool.BeginDrag(touch);
	}

	void EndDrag()
	{
		if (touch != null)
		{
			// Cleared first: a tool's EndDrag may select another tool.
			STTouch t = touch;
			touch = null;
			currentTool.EndDrag(t);
		}
	}

	void OnTouch(List<STTouch> touches)
	{
		if (touch == null)
		{
			STTouch press = SimplyTouch.FilterTouch(touches, STTouchState.Press, false);
			if (press != null && currentTool != null)
			{
				BeginDrag(press);
			}
		}
		else if (touch.State == STTouchState.Release)
		{
			EndDrag();
		}
		else if (touch.State == STTouchState.Move)
		{
			currentTool.Drag(touch);
		}
	}

	/// <summary>
	/// Where the ray of the camera in use through a screen point meets y = 0, lifted to the ground.
	/// </summary>
	public Vector3 ScreenToMapPos(Vector2 screenPos)
	{
		Ray ray = CameraController.Instance.MainCamera.ScreenPointToRay(screenPos);
		Vector3 p = ray.origin - ray.direction * (ray.origin.y / ray.direction.y);
		p.y = NatureLib.GetDepth(Vec2.XZ(p));
		return p;
	}
}
