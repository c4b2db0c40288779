using UnityEngine;

/// <summary>
/// The camera over the whole map. The magnifier pulls it toward a point and closer; when not
/// pulled it eases back to where it started.
/// </summary>
public class OverViewCameraController : SingleBehaviour<OverViewCameraController>
{
	public float ZoomedSize = 5f;
	public float ZoomSpeed = 2f;
	Vector3 startPos;
	Quaternion startRot;
	Vector3 startCentre;
	float startSize;
	int aimFrame = -1;

	void Start()
	{
		startPos = transform.position;
		startRot = transform.rotation;
		startSize = camera.orthographicSize;
		startCentre = startPos - Offset();
	}

	/// <summary>
	/// From the point the camera looks at on the ground to the camera, at its start height.
	/// </summary>
	Vector3 Offset()
	{
		Vector3 f = transform.rotation * Vector3.forward;
		return f * (startPos.y / f.y);
	}

	void MoveToward(Vector3 centre, float size)
	{
		float t = ZoomSpeed * Time.deltaTime;
		transform.position = Vector3.Lerp(transform.position, centre + Offset(), t);
		camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, size, t);
	}

	public void ZoomAndAimAt(Vector3 point)
	{
		aimFrame = Time.frameCount;
		MoveToward(point, ZoomedSize);
	}

	void LateUpdate()
	{
		if (aimFrame != Time.frameCount)
		{
			MoveToward(startCentre, startSize);
		}
	}

	public void Reset()
	{
		transform.position = startPos;
		transform.rotation = startRot;
		camera.orthographicSize = startSize;
	}
}
