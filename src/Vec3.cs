using UnityEngine;

public static class Vec3
{
	public static Vector3 Uniform(float f)
	{
		return new Vector3(f, f, f);
	}

	/// <summary>
	/// Vec2.RandomRangeDonut on the ground plane (XZ).
	/// </summary>
	public static Vector3 RandomRangeDonut(float a, float b)
	{
		return Vec2.XYZ(Vec2.RandomRangeDonut(a, b));
	}
}
