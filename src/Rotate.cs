/*
 * Spins its object continuously around Axis in local space at Velocity degrees per second, applied
 * in LateUpdate and scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Vector3 Axis = Vector3.forward;
	public float Velocity;
	Transform trans;

	// Use this for initialization
	void Start ()
	{
		// Caches the transform once so that each frame avoids the property lookup.
		trans = transform;
	}

	void LateUpdate ()
	{
		trans.Rotate(Axis, Velocity*Time.deltaTime, Space.Self);
	}
}
