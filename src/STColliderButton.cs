using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A touch target made of its collider, as seen through MainCamera. One touch delegate serves every button: a free
/// press (or a free touch sliding in) goes to the button hit on the deepest camera, nearest first.
/// </summary>
public class STColliderButton : MonoBehaviour
{
	public delegate void STColliderButtonDelegate(STColliderButton button, STTouch touch);

	public Camera MainCamera;
	public event STColliderButtonDelegate OnSTColliderButtonPress;
	public event STColliderButtonDelegate OnSTColliderButtonRelease;
	public event STColliderButtonDelegate OnSTColliderButtonCancel;
	public event STColliderButtonDelegate OnSTColliderButtonMouseout;

	static SimplyTouch listening;
	STTouch touch;
	bool mousedOut;

	void Awake()
	{
		if (listening != SimplyTouch.Instance)
		{
			listening = SimplyTouch.Instance;
			listening.AddTouchDelegate(OnTouches, 0);
		}
	}

	static void OnTouches(List<STTouch> touches)
	{
		STColliderButton[] buttons = FindObjectsOfType<STColliderButton>();
		foreach (STTouch t in touches)
		{
			foreach (STColliderButton button in buttons)
			{
				if (button.touch == t)
				{
					button.Follow(t);
				}
			}
			if (t.Owner == null && t.State != STTouchState.Release)
			{
				STColliderButton hit = null;
				float hitDistance = 0;
				foreach (STColliderButton button in buttons)
				{
					float distance;
					if (button.enabled && button.Inside(t.Position, out distance) && button.MainCamera.enabled && (hit == null || button.MainCamera.depth > hit.MainCamera.depth || (button.MainCamera.depth == hit.MainCamera.depth && distance < hitDistance)))
					{
						hit = button;
						hitDistance = distance;
					}
				}
				if (hit != null)
				{
					hit.touch = t;
					hit.mousedOut = false;
					t.Owner = hit;
					if (hit.OnSTColliderButtonPress != null) hit.OnSTColliderButtonPress(hit, t);
				}
			}
		}
	}

	bool Inside(Vector2 position, out float distance)
	{
		distance = 0;
		return MainCamera != null && collider.bounds.IntersectRay(MainCamera.ScreenPointToRay(position), out distance);
	}

	void Follow(STTouch t)
	{
		float distance;
		if (t.Owner != (object)this)
		{
			touch = null;
		}
		else if (t.State == STTouchState.Release)
		{
			ReleaseTouch();
			STColliderButtonDelegate e = Inside(t.Position, out distance) ? OnSTColliderButtonRelease : OnSTColliderButtonCancel;
			if (e != null) e(this, t);
		}
		else if (!mousedOut && !Inside(t.Position, out distance))
		{
			mousedOut = true;
			if (OnSTColliderButtonMouseout != null) OnSTColliderButtonMouseout(this, t);
		}
	}

	/// <summary>
	/// Lets go of the touch; its Owner is cleared only while it is still this button's.
	/// </summary>
	public void ReleaseTouch()
	{
		if (touch != null && touch.Owner == (object)this)
		{
			touch.Owner = null;
		}
		touch = null;
	}
}
