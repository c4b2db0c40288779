using UnityEngine;

/// <summary>
/// What grows in a biosphere that suits this habitat: objects, rare objects, plates and food.
/// </summary>
public class SubFoilageHabitat : HabitatSO
{
	public SubFoilageObject[] Objects = new SubFoilageObject[0], RereObjects = new SubFoilageObject[0], Plates = new SubFoilageObject[0];
	public FoodGameObject[] Foods = new FoodGameObject[0];
	public int MaxSubFoilagePerBioSphere = 10;
	public float FoodMinSpawnDelay = 5f, RareObjectChance = 0.05f, PlateChance = 0.1f;
	/// <summary>
	/// How far from a tree stem a tree hugger may stand.
	/// </summary>
	public float TreeHugeDistance = 1f;

	public SubFoilageObject GetRandomObject()
	{
		return Pick(Objects);
	}

	public SubFoilageObject GetRandomRareObject()
	{
		return Pick(RereObjects);
	}

	public SubFoilageObject GetRandomPlate()
	{
		return Pick(Plates);
	}

	public FoodGameObject GetRandomFood()
	{
		return Pick(Foods);
	}

	static T Pick<T>(T[] items)
	{
		return items[Random.Range(0, items.Length)];
	}
}
