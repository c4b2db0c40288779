using System.Collections.Generic;

/// <summary>
/// A population living on the map: its animal count and the biospheres that suit it now.
/// </summary>
public class AnimalPopulationInstance
{
	public AnimalPopulation MasterPopulation;
	public List<BioSphere> AvailableBioSpheres = new List<BioSphere>();
	public int Count;

	public AnimalPopulationInstance(AnimalPopulation population)
	{
		MasterPopulation = population;
	}

	public void AddBioSphere(BioSphere sphere)
	{
		AvailableBioSpheres.Add(sphere);
	}

	public void RemoveBioSphere(BioSphere sphere)
	{
		AvailableBioSpheres.Remove(sphere);
	}

	public bool CanSpawn()
	{
		return Count < MasterPopulation.MaxPopulation;
	}

	public void OnSpawn()
	{
		Count++;
	}
}
