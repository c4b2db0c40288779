using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the touch screen into STTouches each frame and hands them to the touch delegates, lower priority first.
/// </summary>
[DefaultExecutionOrder(-100)]
public class SimplyTouch : SingleBehaviour<SimplyTouch>
{
	public delegate void TouchDelegate(List<STTouch> touches);

	List<KeyValuePair<int, TouchDelegate>> touchDelegates = new List<KeyValuePair<int, TouchDelegate>>();
	List<STTouch> touches = new List<STTouch>();
	STTouch touch;

	/// <summary>
	/// Delegates of the same priority are called in the order they were added.
	/// </summary>
	public void AddTouchDelegate(TouchDelegate touchDelegate, int priority)
	{
		int index = touchDelegates.FindLastIndex(d => d.Key <= priority) + 1;
		touchDelegates.Insert(index, new KeyValuePair<int, TouchDelegate>(priority, touchDelegate));
	}

	public void RemoveTouchDelegate(TouchDelegate touchDelegate)
	{
		touchDelegates.RemoveAll(d => d.Value == touchDelegate);
	}

	/// <summary>
	/// The first touch in that state; owned touches only when includeOwned.
	/// </summary>
	public static STTouch FilterTouch(List<STTouch> touches, STTouchState state, bool includeOwned)
	{
		return touches.Find(t => t.State == state && (includeOwned || t.Owner == null));
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			touch = new STTouch();
			touch.State = STTouchState.Press;
		}
		else if (touch != null)
		{
			touch.State = Input.GetMouseButtonUp(0) ? STTouchState.Release : STTouchState.Move;
		}
		touches.Clear();
		if (touch != null)
		{
			touch.Position = Input.mousePosition;
			touches.Add(touch);
		}
		foreach (KeyValuePair<int, TouchDelegate> d in touchDelegates.ToArray())
		{
			d.Value(touches);
		}
		if (touch != null && touch.State == STTouchState.Release)
		{
			touch = null;
		}
	}
}
