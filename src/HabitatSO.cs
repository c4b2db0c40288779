using UnityEngine;

/// <summary>
/// The least share (0-1) of each ground and tree kind a biosphere must hold to suit; GeneralTreeDensity
/// is the min-max tree Density needed where a tree share is asked.
/// </summary>
public class HabitatSO : ScriptableObject
{
	public float WaterPercent, MidPercent, MountainPercent;
	public float BirchPercent, PinePercent, SprucePercent, AlderPercent, OakPercent, TreePercent, EmptyPercent;
	public Vector2 GeneralTreeDensity;
}
