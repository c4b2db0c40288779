/*
 * Wraps one spawned animal together with its population and a collision handle passed to the base
 * class. On creation it shows the overview or zoom child to match NatureController's current view
 * mode, and the Show methods switch between them later. MakePolar and MakeVariant restyle both
 * children at once. Destroy undoes creation: it removes the collision, unregisters, lowers the
 * population's Count by one and destroys the GameObject.
 */
using System;
using UnityEngine;

/// <summary>
/// A living animal: its GameObject, population and collision.
/// </summary>
public class AnimalObjectInstance : CollisionRefObject
{
	public AnimalGameObject animalGameObject;
	public AnimalPopulationInstance PopulationInstance;
	public float SpawnTime;

	public AnimalObjectInstance(AnimalGameObject animal, AnimalPopulationInstance popInst, BioSphere bioSphere, IntPtr ptr, Vector2 position) : base(ptr)
	{
		animalGameObject = animal;
		PopulationInstance = popInst;
		SpawnTime = Time.time;
		if (SingleBehaviour<NatureController>.Instance.ViewMode == NatureViewMode.ZoomView)
			ShowZoomViewVersion();
		else
			ShowOverViewVersion();
	}

	public void MakePolar()
	{
		SetMaterial(animalGameObject.PolarMaterial);
	}

	public void MakeVariant()
	{
		SetMaterial(animalGameObject.VariantMaterial);
	}

	void SetMaterial(Material material)
	{
		animalGameObject.OverViewVersion.GetComponent<Renderer>().material = material;
		animalGameObject.ZoomViewVersion.GetComponent<Renderer>().material = material;
	}

	public void ShowOverViewVersion()
	{
		ShowVersion(false);
	}

	public void ShowZoomViewVersion()
	{
		ShowVersion(true);
	}

	void ShowVersion(bool zoom)
	{
		animalGameObject.OverViewVersion.SetActive(!zoom);
		animalGameObject.ZoomViewVersion.SetActive(zoom);
	}

	public void Destroy()
	{
		NatureLib.RemoveCollision(Ptr);
		Unregister();
		PopulationInstance.Count--;
		UnityEngine.Object.Destroy(animalGameObject.gameObject);
	}
}
