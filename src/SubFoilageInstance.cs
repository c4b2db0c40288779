/*
 * Pairs a placed subfoilage object with its habitat and collision handle. Die removes both and
 * optionally plays the Ruzzle effect.
 */
using System;
using UnityEngine;

public class SubFoilageInstance
{
	public SubFoilageHabitat OriginHabitat;
	public GameObject gameObject;
	IntPtr ptr;

	public SubFoilageInstance(SubFoilageHabitat habitat, GameObject go, IntPtr collision)
	{
		OriginHabitat = habitat;
		gameObject = go;
		ptr = collision;
	}

	public void Die(bool playSound)
	{
		NatureLib.RemoveCollision(ptr);
		UnityEngine.Object.Destroy(gameObject);
		if (playSound)
			SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.Ruzzle);
	}
}
