/*
 * Animates a zoom button's icon between its rest pose and a pressed pose. It also registers itself
 * with the GuiController's magnifying glass so that the glass can show or hide the icon.
 */
using UnityEngine;

public class ZoomToolButton : Button
{
	Vector3 originalToolPosition = Vector3.zero;
	Quaternion pressedRotation;
	Vector3 targetToolScale;
	Quaternion originalToolRotation;
	Quaternion targetToolRotation;
	Vector3 pressedToolPosition;
	float pressedLerp;
	MagnifyingGlass magnifier;
	
	public void Start ()
	{
		base.Start();
		// The rest pose is captured once at Start, and Update blends from it.
		originalToolPosition = SelectedTarget.localPosition;
		originalToolRotation = SelectedTarget.localRotation;
		pressedRotation = Quaternion.Euler (0 ,0 ,0);
		// The pressed pose shifts the icon by 0.11 right and 0.18 up.
		pressedToolPosition = originalToolPosition + new Vector3(0.11f,0.18f,0);
		magnifier = SingleBehaviour<GuiController>.Instance.magnifyingGlass;
		magnifier.ZoomToolButton = this;
	}
	
	public void Update ()
	{
		// The blend moves toward 1 while the button is pressed, or selected with its icon hidden,
		// and back to 0 otherwise. At 5 per second, a full change takes 0.2 seconds.
		pressedLerp = Mathf.MoveTowards(pressedLerp, (Pressed || (Selected && !SelectedTarget.gameObject.activeSelf)) ? 1 : 0, Time.deltaTime * 5f);
		SelectedTarget.localRotation = Quaternion.Lerp(originalToolRotation, pressedRotation, pressedLerp);
		SelectedTarget.localPosition = Vector3.Lerp(originalToolPosition, pressedToolPosition, pressedLerp);
	}
	
	public void ShowIcon()
	{
		// Showing the icon removes the selected-and-hidden condition, so the icon eases back to
		// its rest pose unless the button is pressed.
		SelectedTarget.gameObject.SetActive(true);
	}
	
	public void HideIcon()
	{
		SelectedTarget.gameObject.SetActive(false);
	}
}
