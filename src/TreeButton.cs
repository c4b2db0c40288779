/*
 * A button for one tree category that carries a rotation pivot and a slot for the selection
 * indicator. It turns off animateSelectedTarget after the base setup.
 */
using CalnoBex.Leaf;
using UnityEngine;

public class TreeButton : Button
{
	public TreeCategory TreeBrush;
	public Vector3 pivot;
	public Transform SelectedIndicator;
	
	public void Start()
	{
		base.Start();
		animateSelectedTarget = false;
	}
}
