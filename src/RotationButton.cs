/*
 * Slides a GUI element horizontally between a hidden position off its side and a show position
 * slightly in view. While dragging, the target follows a sine-eased point between two drag limits.
 * Update always eases the actual position toward the current target.
 */
using UnityEngine;

public class RotationButton : GuiAlignment
{
	Vector3 targetPos;
	Vector3 hiddenPos;
	Vector3 showPos;
	
	bool dragging;
	
	float flipX;
	public bool FlipX;
	
	float dragP;
	float dragMin;
	float dragMax;
	float dragC;
	
	bool started = false;
	
	public override void LateStart ()
	{
		if (started) return;
		// The sign is 1 when FlipX is set and -1 otherwise, and it picks the screen side that
		// every offset below moves toward.
		flipX = FlipX ? 1 : -1;
		hiddenPos = originalPosition;
		// For a width of 2 with flipX 1: hidden is the original x minus 2, show is minus 1.76,
		// dragMin is minus 1.3, and dragMax is minus 0.5.
		hiddenPos.x -= bounds.size.x * flipX;
		showPos = hiddenPos;
		showPos.x += bounds.size.x * 0.12f * flipX;
		dragMin = hiddenPos.x + bounds.size.x * 0.35f * flipX;
		dragMax = dragMin + bounds.size.x * 0.4f * flipX;
		dragC = dragMax - dragMin;
		targetPos = trans.position = hiddenPos;
		started = true;
	}
	
	void Update ()
	{
		if (dragging)
		{
			// Maps drag progress 0..1 onto dragMin..dragMax with a sine ease-out over a unit
			// duration.
			targetPos.x = Ease.SineEaseOut(dragP, dragMin, dragC, 1f);
		}
		
		// Closes a fraction of the gap each frame equal to ten times the frame time, so the
		// element follows the target smoothly.
		trans.position = Vector3.Lerp(trans.position, targetPos, Time.deltaTime * 10f);
	}
	
	public void Show ()
	{
		Start();
		targetPos = showPos;
	}
	
	public void Hide ()
	{
		dragging = false;
		targetPos = hiddenPos;
	}
	
	public void StartDrag (float p)
	{
		dragging = true;
		// Progress is inverted when FlipX is off, so the drag direction matches the side the
		// element sits on.
		dragP = FlipX ? p : 1-p;
	}
	
	internal void EndDrag ()
	{
		dragging = false;
		dragP = 0;
		targetPos = showPos;
	}

	internal void UpdateDrag (float p)
	{
		dragP = FlipX ? p : 1-p;
	}
	
}
