using UnityEngine;

/// <summary>
/// Easing equations: t is the time, b the start value, c the change and d the duration.
/// </summary>
public static class Ease
{
	public static float QuadEaseIn(float t, float b, float c, float d)
	{
		t /= d;
		return c * t * t + b;
	}

	public static float SineEaseIn(float t, float b, float c, float d)
	{
		return -c * Mathf.Cos(t / d * (Mathf.PI / 2)) + c + b;
	}

	public static float SineEaseOut(float t, float b, float c, float d)
	{
		return c * Mathf.Sin(t / d * (Mathf.PI / 2)) + b;
	}

	/// <summary>
	/// Overshoots the end by about 10% before settling.
	/// </summary>
	public static float BackEaseOut(float t, float b, float c, float d)
	{
		float s = 1.70158f;
		t = t / d - 1;
		return c * (t * t * ((s + 1) * t + s) + 1) + b;
	}
}
