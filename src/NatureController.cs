using System;
using UnityEngine;

/// <summary>
/// Owns the map: its size and levels, the ground and the trees planted on it.
/// </summary>
public class NatureController : SingleBehaviour<NatureController>
{
	public int MapSize = 64;
	public float CellSize = 1f, GroundHeight = 0f, WaterLevel = -1f, MountainLevel = 4f;
	/// <summary>
	/// Radius of the ground changed by one ChangeGround call.
	/// </summary>
	public float GroundBrushRadius = 4f;

	[HideInInspector]
	public NatureViewMode ViewMode;
	// TreeVersion starts at 1: a new BioSphere has seen version 0, so its first evaluation measures the trees.
	[HideInInspector]
	public int GroundVersion, TreeVersion = 1;

	static NatureLib.CollisionConfig treeConfig = new NatureLib.CollisionConfig { mask = CollisionMask.Tree | CollisionMask.TreeStem };

	void Awake()
	{
		NatureLib.Init(MapSize, CellSize, GroundHeight, WaterLevel, MountainLevel);
	}

	public Vector3 PosSafe(Vector3 pos, float margin)
	{
		Vector2 p = PosSafe2D(new Vector2(pos.x, pos.z), margin);
		return new Vector3(p.x, pos.y, p.y);
	}

	public Vector2 PosSafe2D(Vector2 pos, float margin)
	{
		float max = MapSize * CellSize - margin;
		return new Vector2(Mathf.Clamp(pos.x, margin, max), Mathf.Clamp(pos.y, margin, max));
	}

	public Vector2 PosSafe2DWithScatter(Vector2 pos, float r)
	{
		return PosSafe2D(pos + Vec2.RandomRangeDonut(0, r), r);
	}

	public void ChangeGround(Vector2 pos, float amount)
	{
		NatureLib.RaiseGround(pos, GroundBrushRadius, amount);
		GroundVersion++;
	}

	/// <summary>
	/// Plants the brush's tree at pos; null where a tree stem already stands.
	/// </summary>
	public TreeObjectInstance PlantTree(Vector2 pos, TreeBrush brush)
	{
		float r = brush.Tree.StemRadius;
		pos = PosSafe2D(pos, r);
		if (NatureLib.TestCollisionMasked(pos, r, CollisionMask.TreeStem))
			return null;

		IntPtr ptr;
		NatureLib.PlaceCollision(pos, r, out ptr, ref treeConfig);
		TreeVersion++;
		return new TreeObjectInstance(brush, pos, ptr);
	}

	/// <summary>
	/// Fells the trees within radius of pos and returns how many fell.
	/// </summary>
	public int RemoveTrees(Vector2 pos, float radius)
	{
		int count = NatureLib.TestAllCollisionsMasked(pos, radius, CollisionMask.Tree);
		NatureLib.GetCollisionRegister();
		for (int i = 0; i < count; i++)
			((TreeObjectInstance)CollisionRefObject.GetByPtr(NatureLib.CollisionRegister[i])).Destroy();
		if (count > 0)
			TreeVersion++;
		return count;
	}
}
