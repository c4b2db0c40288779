using UnityEngine;

/// <summary>
/// Throws the selected food from the inventory onto the map where the drag ends.
/// </summary>
public class FoodTool : NatureTool
{
	public FoodGameObject[] Foods;

	public override void BeginDrag(STTouch touch)
	{
		Play(AudioHub.Instance.FoodDragOut);
	}

	public override void EndDrag(STTouch touch)
	{
		FoodCategory food = FoodInventoryController.Instance.SelectedFood;
		if (FoodInventoryController.Instance.Remove(food))
		{
			Instantiate(System.Array.Find(Foods, f => f.Category == food).gameObject, MapPos(touch), Quaternion.identity);
			Play(AudioHub.Instance.FoodThrow);
		}
		else
		{
			Play(AudioHub.Instance.NoFoodLeft);
		}
	}
}
