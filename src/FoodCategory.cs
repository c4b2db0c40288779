/// <summary>
/// Food kinds; Scenes uses each value as an index into the food array.
/// </summary>
public enum FoodCategory
{
	BlueBerry,
	RedBerry,
	Acorn,
	Mushroom,
	Fish
}
