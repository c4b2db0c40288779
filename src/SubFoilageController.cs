/*
 * Places copies of subfoilage and food prefabs on the ground, parented under this controller.
 * Solid subfoilage first tests the spot against tree stems and other solid subfoilage, then
 * registers its own collision circle so later solid pieces avoid it. Non-solid pieces and food
 * register none. Food checks only tree stems, then records its habitat and biosphere and plays the
 * grow sound.
 */
using System;
using UnityEngine;

public class SubFoilageController : SingleBehaviour<SubFoilageController>
{
	static NatureLib.CollisionConfig solidConfig = new NatureLib.CollisionConfig { mask = CollisionMask.SolidSubFoilage };

	/// <summary>
	/// Null where a solid one would overlap a tree stem or solid subfoilage.
	/// </summary>
	public SubFoilageInstance SpawnSubFoilage(SubFoilageHabitat habitat, SubFoilageObject obj, Vector2 pos, float scale, bool solid)
	{
		IntPtr ptr = IntPtr.Zero;
		if (solid)
		{
			// The radius grows with the placement scale: Radius 0.5 at scale 2 tests a circle of
			// 1.
			float r = obj.Radius * scale;
			if (NatureLib.TestCollisionMasked(pos, r, CollisionMask.TreeStem | CollisionMask.SolidSubFoilage))
				return null;
			NatureLib.PlaceCollision(pos, r, out ptr, ref solidConfig);
		}
		GameObject go = Spawn(obj.gameObject, pos);
		// The scale multiplies the prefab's own scale rather than replacing it.
		go.transform.localScale = go.transform.localScale * scale;
		return new SubFoilageInstance(habitat, go, ptr);
	}

	public FoodGameObject SpawnFood(FoodGameObject food, Vector2 pos, BioSphere sphere, SubFoilageHabitat habitat)
	{
		if (NatureLib.TestCollisionMasked(pos, food.Radius, CollisionMask.TreeStem))
			return null;
		FoodGameObject f = Spawn(food.gameObject, pos).GetComponent<FoodGameObject>();
		f.OriginHabitat = habitat;
		f.BioSphere = sphere;
		SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.FoodGrowUp);
		return f;
	}

	GameObject Spawn(GameObject prefab, Vector2 pos)
	{
		// The Vector2 position maps to world x and z, with height from NatureLib.GetDepth.
		GameObject go = Instantiate(prefab, new Vector3(pos.x, NatureLib.GetDepth(pos), pos.y), Quaternion.identity) as GameObject;
		go.transform.parent = transform;
		return go;
	}
}
