/*
 * When a drag ends, plants a tree from the brush whose BrushId matches the selected category, at
 * the touch's map position. The sound depends on the planted spot: the water sound if its height
 * is below WaterLevel, otherwise the normal one.
 */
using CalnoBex.Leaf;
using UnityEngine;

/// <summary>
/// Plants a tree of the selected brush where the drag ends.
/// </summary>
public class TreeTool : NatureTool
{
	public TreeBrush[] Brushes;
	[HideInInspector]
	public TreeCategory SelectedBrush = TreeCategory.Spruce;

	public override SAEffect SelectEffect { get { return AudioHub.Instance.SelectTreeTool; } }

	public void SelectBrush(TreeCategory brush)
	{
		SelectedBrush = brush;
		Play(AudioHub.Instance.SelectTreeType);
	}

	public override void EndDrag(STTouch touch)
	{
		Vector3 p = MapPos(touch);
		// Array.Find returns null when no brush has the selected BrushId.
		TreeBrush brush = System.Array.Find(Brushes, b => b.BrushId == SelectedBrush);
		if (NatureController.Instance.PlantTree(Vec2.XZ(p), brush) != null)
		{
			Play(p.y < NatureController.Instance.WaterLevel ? AudioHub.Instance.PlantTreeInWater : AudioHub.Instance.TreePlanted);
		}
	}
}
