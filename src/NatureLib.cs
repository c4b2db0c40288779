using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ground height grid (points every cellSize from (0,0)) and the collision discs of the map.
/// </summary>
public static class NatureLib
{
	public struct CollisionConfig
	{
		public int mask;
	}

	class Disc
	{
		public Vector2 pos;
		public float radius;
		public int mask;
	}

	/// <summary>
	/// A grid point and its distance d from a circle's centre.
	/// </summary>
	class Cell
	{
		public int x, z;
		public float d;
	}

	public static IntPtr[] CollisionRegister = new IntPtr[128];

	static float[,] heights;
	static float cell, water, mountain;
	static int lastId;
	static Dictionary<IntPtr, Disc> discs = new Dictionary<IntPtr, Disc>();
	static List<IntPtr> hits = new List<IntPtr>();

	public static void Init(int size, float cellSize, float height, float waterLevel, float mountainLevel)
	{
		heights = new float[size + 1, size + 1];
		for (int x = 0; x <= size; x++)
			for (int z = 0; z <= size; z++)
				heights[x, z] = height;
		cell = cellSize;
		water = waterLevel;
		mountain = mountainLevel;
		discs.Clear();
		hits.Clear();
	}

	/// <summary>
	/// Ground height at (x, z), bilinear between grid points; outside the map the edge is used.
	/// </summary>
	public static float _GetDepth(float x, float z)
	{
		int n = heights.GetLength(0) - 1;
		float gx = Mathf.Clamp(x / cell, 0, n), gz = Mathf.Clamp(z / cell, 0, n);
		int ix = Math.Min((int)gx, n - 1), iz = Math.Min((int)gz, n - 1);
		float fx = gx - ix, fz = gz - iz;
		return Mathf.Lerp(Mathf.Lerp(heights[ix, iz], heights[ix + 1, iz], fx), Mathf.Lerp(heights[ix, iz + 1], heights[ix + 1, iz + 1], fx), fz);
	}

	public static float GetDepth(Vector2 pos)
	{
		return _GetDepth(pos.x, pos.y);
	}

	/// <summary>
	/// Raises the grid points within radius by amount, falling off linearly to nothing at the rim.
	/// </summary>
	public static void RaiseGround(Vector2 pos, float radius, float amount)
	{
		foreach (Cell c in Cells(pos, radius))
			heights[c.x, c.z] += amount * (1 - c.d / radius);
	}

	/// <summary>
	/// Counts the grid points within radius below the water level (left), above the mountain level (right) and between (mid).
	/// </summary>
	public static void GetGroundStatistics(Vector2 pos, float radius, out int left, out int mid, out int right)
	{
		left = mid = right = 0;
		foreach (Cell c in Cells(pos, radius))
		{
			float h = heights[c.x, c.z];
			if (h < water)
				left++;
			else if (h > mountain)
				right++;
			else
				mid++;
		}
	}

	static IEnumerable<Cell> Cells(Vector2 pos, float radius)
	{
		int n = heights.GetLength(0) - 1;
		int x1 = Math.Min(n, (int)((pos.x + radius) / cell) + 1), z1 = Math.Min(n, (int)((pos.y + radius) / cell) + 1);
		for (int x = Math.Max(0, (int)((pos.x - radius) / cell)); x <= x1; x++)
			for (int z = Math.Max(0, (int)((pos.y - radius) / cell)); z <= z1; z++)
			{
				float d = (new Vector2(x * cell, z * cell) - pos).magnitude;
				if (d < radius)
					yield return new Cell { x = x, z = z, d = d };
			}
	}

	public static void PlaceCollision(Vector2 pos, float radius, out IntPtr ptr, ref CollisionConfig config)
	{
		ptr = new IntPtr(++lastId);
		discs.Add(ptr, new Disc { pos = pos, radius = radius, mask = config.mask });
	}

	public static void RemoveCollision(IntPtr ptr)
	{
		discs.Remove(ptr);
	}

	public static bool TestCollisionMasked(Vector2 pos, float radius, int mask)
	{
		foreach (Disc d in discs.Values)
			if (Overlaps(d, pos, radius, mask))
				return true;
		return false;
	}

	/// <summary>
	/// Counts the discs of mask overlapping the circle and keeps them for GetCollisionRegister.
	/// </summary>
	public static int TestAllCollisionsMasked(Vector2 pos, float radius, int mask)
	{
		hits.Clear();
		foreach (KeyValuePair<IntPtr, Disc> d in discs)
			if (Overlaps(d.Value, pos, radius, mask))
				hits.Add(d.Key);
		return hits.Count;
	}

	static bool Overlaps(Disc d, Vector2 pos, float radius, int mask)
	{
		return (d.mask & mask) != 0 && (d.pos - pos).magnitude < d.radius + radius;
	}

	/// <summary>
	/// Copies the last hits into register, replacing it with a larger array when it is too short.
	/// </summary>
	public static void GetCollisionRegister(ref IntPtr[] register)
	{
		if (register.Length < hits.Count)
			register = new IntPtr[hits.Count];
		hits.CopyTo(register);
	}

	public static void GetCollisionRegister()
	{
		GetCollisionRegister(ref CollisionRegister);
	}
}
