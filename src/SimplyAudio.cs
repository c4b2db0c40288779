using UnityEngine;

/// <summary>
/// Plays sound effects once through its own AudioSource.
/// </summary>
public class SimplyAudio : SingleBehaviour<SimplyAudio>
{
	AudioSource source;

	void Awake()
	{
		source = gameObject.AddComponent<AudioSource>();
	}

	public void PlayEffect(SAEffect effect)
	{
		if (effect != null)
		{
			source.PlayOneShot(effect.Clip);
		}
	}
}
