using UnityEngine;

/// <summary>
/// A sound played once.
/// </summary>
public class SAEffect : ScriptableObject
{
	public AudioClip Clip;
}
