using UnityEngine;

/// <summary>
/// A looping sound.
/// </summary>
public class SALoop : ScriptableObject
{
	public AudioClip Clip;
}
