using UnityEngine;

/// <summary>
/// A tree prefab: Radius is its crown's cover, StemRadius its solid stem.
/// </summary>
public class NatureObject : MonoBehaviour
{
	public NatureCategory Category;
	public float Radius = 2f, StemRadius = 0.3f;
}
