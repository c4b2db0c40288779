using UnityEngine;

public static class Vec2
{
	/// <summary>
	/// A point at a random angle, at a random distance between a and b (in either order).
	/// </summary>
	public static Vector2 RandomRangeDonut(float a, float b)
	{
		float angle = Random.Range(0, 2 * Mathf.PI);
		float distance = Random.Range(a, b);
		return new Vector2(Mathf.Cos(angle) * distance, Mathf.Sin(angle) * distance);
	}

	/// <summary>
	/// Map point to world: (x, 0, y).
	/// </summary>
	public static Vector3 XYZ(Vector2 v)
	{
		return new Vector3(v.x, 0, v.y);
	}

	/// <summary>
	/// World to map point: (x, z).
	/// </summary>
	public static Vector2 XZ(Vector3 v)
	{
		return new Vector2(v.x, v.z);
	}
}
