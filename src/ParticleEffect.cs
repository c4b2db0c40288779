using UnityEngine;

/// <summary>
/// A one-of-a-kind particle effect: Fire moves its ParticleSystem to a point and emits there.
/// </summary>
public class ParticleEffect<T> : SingleBehaviour<T> where T : MonoBehaviour
{
	/// <summary>
	/// Height above the ground the caller adds to the point.
	/// </summary>
	public float OffsetY;

	ParticleSystem particles;

	protected void Awake()
	{
		particles = GetComponent<ParticleSystem>();
		if (particles == null)
			particles = gameObject.AddComponent<ParticleSystem>();
	}

	public void Fire(Vector3 pos)
	{
		transform.position = pos;
		particles.Emit(1);
	}
}
