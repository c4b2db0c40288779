using UnityEngine;

/// <summary>
/// An animal prefab: a small OverViewVersion and a ZoomViewVersion, one shown at a time.
/// </summary>
public class AnimalGameObject : MonoBehaviour
{
	public AnimalCategory AnimalCategory;
	public Transform Movement;
	public GameObject OverViewVersion, ZoomViewVersion;
	public Material PolarMaterial, VariantMaterial;
	public SALoop AmbientLoop;

	float lastAudioUpdate;

	/// <summary>
	/// Keeps the ambient loop playing, louder nearer the zoom camera; once the calls stop it fades out.
	/// </summary>
	public void UpdateAudio()
	{
		if (audio == null)
			gameObject.AddComponent<AudioSource>();
		AudioSource source = audio;
		float distance = Vector3.Distance(Movement.position, SingleBehaviour<CameraController>.Instance.zoomviewCamera.camera.transform.position);
		source.volume = Mathf.Clamp01(1 - distance / SingleBehaviour<AnimalController>.Instance.AnimalAmbientSoundRadius);
		source.clip = AmbientLoop.Clip;
		source.loop = true;
		if (!source.isPlaying)
			source.Play();
		lastAudioUpdate = Time.time;
	}

	void Update()
	{
		if (audio != null && audio.isPlaying && Time.time - lastAudioUpdate > 0.5f)
		{
			audio.volume -= Time.deltaTime;
			if (audio.volume <= 0)
				audio.Stop();
		}
	}
}
