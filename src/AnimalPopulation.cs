using UnityEngine;

/// <summary>
/// A kind of population and the habitat it needs.
/// </summary>
public class AnimalPopulation : HabitatSO
{
	public AnimalGameObject[] Animals;
	public bool CanBePolar, UsesVariant;
	public float VariantChance = 0.2f;
	/// <summary>
	/// The density caps count animals in one biosphere: of all populations, and of this one.
	/// </summary>
	public int MaxPopulationDensity = 4, MaxSelfPopulationDensity = 2, MaxPopulation = 5;

	public AnimalGameObject GetRandomAnimal()
	{
		return Animals[Random.Range(0, Animals.Length)];
	}
}
