/*
 * Covers the square map with a grid of biospheres. Every frame each biosphere is evaluated against
 * all populations and habitats. Every AnimalSpawnPeriod seconds, each population spawns in one
 * randomly chosen available biosphere.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays biospheres on a grid over the map, evaluates them each frame and calls in animals.
/// </summary>
public class BioSphereController : SingleBehaviour<BioSphereController>
{
	public AnimalPopulation[] Populations;
	public SubFoilageHabitat[] Habitats;
	public float SphereRadius = 10f;
	public int MaxFood = 3;
	public float AnimalSpawnPeriod = 5f;

	List<BioSphere> spheres = new List<BioSphere>();
	AnimalPopulationInstance[] populationInstances;
	float lastSpawn;

	void Start()
	{
		NatureController nc = SingleBehaviour<NatureController>.Instance;
		float size = nc.MapSize * nc.CellSize;
		// For a map 64 units across and SphereRadius 10, centres fall at 10, 30 and 50 on each
		// axis (70 is past the edge). That gives nine spheres whose circles just touch their
		// neighbours.
		for (float x = SphereRadius; x < size; x += 2 * SphereRadius)
			for (float z = SphereRadius; z < size; z += 2 * SphereRadius)
			{
				BioSphere sphere = new BioSphere(new Vector2(x, z), SphereRadius, MaxFood, true);
				sphere.Start();
				spheres.Add(sphere);
			}

		populationInstances = new AnimalPopulationInstance[Populations.Length];
		for (int i = 0; i < Populations.Length; i++)
			populationInstances[i] = new AnimalPopulationInstance(Populations[i]);
		lastSpawn = Time.time;
	}

	void Update()
	{
		foreach (BioSphere sphere in spheres)
			sphere.Evaluate(ref populationInstances, ref Habitats);

		// The timer resets after each round even when no population had a sphere to spawn in.
		if (Time.time - lastSpawn < AnimalSpawnPeriod)
			return;
		lastSpawn = Time.time;
		foreach (AnimalPopulationInstance popInst in populationInstances)
		{
			if (popInst.AvailableBioSpheres.Count == 0)
				continue;
			// Unity's integer Random.Range excludes the upper bound, so the index stays inside the
			// list.
			BioSphere sphere = popInst.AvailableBioSpheres[Random.Range(0, popInst.AvailableBioSpheres.Count)];
			// The sphere's Vector2 position maps to world x and z, with height from
			// NatureLib.GetDepth.
			sphere.SpawnAnimals(popInst, new Vector3(sphere.Position.x, NatureLib.GetDepth(sphere.Position), sphere.Position.y));
		}
	}
}
