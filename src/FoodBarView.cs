/*
 * Holds the zoom view's five food tool buttons, one per FoodCategory.
 */
using UnityEngine;

public class FoodBarView : MonoBehaviour
{
	public Button BlueBerryToolButton;
	public Button RedBerryToolButton;
	public Button AcornToolButton;
	public Button MushroomToolButton;
	public Button FishToolButton;
}
