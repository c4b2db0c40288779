/*
 * Particle effect that scales itself uniformly before firing at a position.
 */
using UnityEngine;

public class BoomEffect : ParticleEffect<BoomEffect>
{
	public void Fire(Vector3 pos, float scale)
	{
		transform.localScale = Vec3.Uniform(scale);
		Fire(pos);
	}
}
