using UnityEngine;

/// <summary>
/// One finger on the screen, the same object from press to release.
/// </summary>
public class STTouch
{
	public Vector2 Position;
	public STTouchState State;
	/// <summary>Whatever holds the touch; null while it is free.</summary>
	public object Owner;
}
