using UnityEngine;

/// <summary>
/// Fells the trees within Radius of the finger.
/// </summary>
public class RemoveTreeTool : NatureTool
{
	public float Radius = 1f;

	public override SAEffect SelectEffect { get { return AudioHub.Instance.SelectAxe; } }

	public override void Drag(STTouch touch)
	{
		Cut(touch);
	}

	public override void EndDrag(STTouch touch)
	{
		Cut(touch);
	}

	void Cut(STTouch touch)
	{
		if (NatureController.Instance.RemoveTrees(Vec2.XZ(MapPos(touch)), Radius) > 0)
		{
			Play(AudioHub.Instance.CutTree);
		}
	}
}
