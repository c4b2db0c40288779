using UnityEngine;

/// <summary>
/// The close-up camera; it keeps its height above the point it is aimed at.
/// </summary>
public class ZoomViewCameraController : SingleBehaviour<ZoomViewCameraController>
{
	Vector3 target;
	float height;
	bool locked;

	void Start()
	{
		height = transform.position.y;
	}

	public void AimAt(Vector3 point)
	{
		target = point;
		Vector3 f = transform.rotation * Vector3.forward;
		transform.position = point + f * (height / f.y);
	}

	public void Lock()
	{
		locked = true;
	}

	public void Unlock()
	{
		locked = false;
	}

	public void Rotate(float angle)
	{
		if (!locked)
		{
			transform.RotateAround(target, Vector3.up, angle);
		}
	}
}
