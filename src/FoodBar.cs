/// <summary>
/// The food buttons: a tap selects the food tool with that food, a drag out of the bar throws it.
/// </summary>
public class FoodBar : ToolBar
{
	public FoodTool foodTool;
	public FoodBarView view;

	public override void VisibleUpdate()
	{
		// In FoodCategory order.
		Button[] buttons = { view.BlueBerryToolButton, view.RedBerryToolButton, view.AcornToolButton, view.MushroomToolButton, view.FishToolButton };
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].OnPress)
			{
				SingleBehaviour<FoodInventoryController>.Instance.SelectedFood = (FoodCategory)i;
				OnPress(foodTool, buttons[i]);
			}
		}
	}
}
