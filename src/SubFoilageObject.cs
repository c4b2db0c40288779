/*
 * Prefab settings for subfoilage; Radius is scaled at placement when the piece is solid.
 */
using UnityEngine;

public class SubFoilageObject : MonoBehaviour
{
	public Vector2 ScaleRange = new Vector2(1, 1);
	public float Radius = 0.5f;
	public bool TreeHugger, DontAllowPlates;
}
