/*
 * Asset pairing a tree category with the tree prefab it plants.
 */
using CalnoBex.Leaf;
using UnityEngine;

public class TreeBrush : ScriptableObject
{
	public TreeCategory BrushId;
	public NatureObject Tree;
}
