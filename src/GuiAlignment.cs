using UnityEngine;

/// <summary>
/// Base of GUI parts placed relative to where they stand when they start.
/// </summary>
public class GuiAlignment : MonoBehaviour
{
	protected Transform trans;
	protected Vector3 originalPosition;
	protected Bounds bounds;
	bool aligned;

	public void Awake()
	{
		trans = transform;
	}

	/// <summary>
	/// Runs once, also when called early: records the position and the bounds (renderer, else collider).
	/// </summary>
	public void Start()
	{
		if (aligned)
		{
			return;
		}
		aligned = true;
		originalPosition = trans.position;
		bounds = renderer != null ? renderer.bounds : collider.bounds;
		LateStart();
	}

	public virtual void LateStart()
	{
	}

	public Vector3 LocalToGlobalPosition(Vector3 p)
	{
		return originalPosition + p;
	}
}
