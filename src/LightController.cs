using UnityEngine;

/// <summary>
/// Time of day in hours; the sun turns with it.
/// </summary>
public class LightController : SingleBehaviour<LightController>
{
	public float TimeOfDay = 12f;
	public Transform Sun;

	public void ScrollTime(float delta)
	{
		TimeOfDay = ((TimeOfDay + delta) % 24f + 24f) % 24f;
		Sun.rotation = Quaternion.Euler(TimeOfDay / 24f * 360f - 90f, 0, 0);
	}
}
