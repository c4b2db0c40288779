using UnityEngine;

/// <summary>
/// A copy of AnimalController.TrailPrefab flying from where an animal was called to where it appeared.
/// </summary>
public class AnimalTrail : MonoBehaviour
{
	Vector3 from, to;
	float startTime;

	public static void MakeTrails(Vector3 from, Vector3 to, float scale)
	{
		GameObject prefab = SingleBehaviour<AnimalController>.Instance.TrailPrefab;
		GameObject go = Instantiate(prefab, from, Quaternion.identity) as GameObject;
		go.transform.localScale = go.transform.localScale * scale;
		AnimalTrail trail = go.AddComponent<AnimalTrail>();
		trail.from = from;
		trail.to = to;
		trail.startTime = Time.time;
	}

	void Update()
	{
		float t = Time.time - startTime;
		transform.position = Vector3.Lerp(from, to, t);
		if (t >= 1)
			Destroy(gameObject);
	}
}
