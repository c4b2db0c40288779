/*
 * A tool bar view whose staggered buttons are the five food tool buttons from FoodBarView. They
 * are added before base Awake runs its sizing.
 */
using UnityEngine;

public class ZoomInToolBarView : ToolBarView
{
	public Button CameraToolButton;
	public FoodBarView FoodBarView;
	
	void Awake()
	{
		buttons.Add(FoodBarView.BlueBerryToolButton);
		buttons.Add(FoodBarView.RedBerryToolButton);
		buttons.Add(FoodBarView.AcornToolButton);
		buttons.Add(FoodBarView.MushroomToolButton);
		buttons.Add(FoodBarView.FishToolButton);
		
		base.Awake();
	}
}
