using System;
using UnityEngine;

/// <summary>
/// A planted tree: its copy of the brush's prefab and its stem collision.
/// </summary>
public class TreeObjectInstance : CollisionRefObject
{
	public NatureObject MasterObject;
	public TreeBrush OriginTreeBrush;
	public Vector2 CollisionPosition;
	/// <summary>
	/// Trees within 4 units when planted, itself included.
	/// </summary>
	public int Density;
	public GameObject gameObject;

	public TreeObjectInstance(TreeBrush brush, Vector2 pos, IntPtr ptr) : base(ptr)
	{
		OriginTreeBrush = brush;
		MasterObject = brush.Tree;
		CollisionPosition = pos;
		Density = NatureLib.TestAllCollisionsMasked(pos, 4f, CollisionMask.Tree);
		gameObject = UnityEngine.Object.Instantiate(MasterObject.gameObject, new Vector3(pos.x, NatureLib.GetDepth(pos), pos.y), Quaternion.identity) as GameObject;
	}

	public void Destroy()
	{
		NatureLib.RemoveCollision(Ptr);
		Unregister();
		UnityEngine.Object.Destroy(gameObject);
	}
}
