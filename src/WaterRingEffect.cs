/*
 * Particle effect fired unscaled at a given position.
 */
using UnityEngine;

public class WaterRingEffect : ParticleEffect<WaterRingEffect>
{
	public void MarkAtPos(Vector3 pos)
	{
		Fire(pos);
	}
}
