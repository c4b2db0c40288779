/*
 * A GUI element that holds a list of buttons, sizes itself from the screen width, and shows or
 * hides the buttons with staggered delays. The delays come from curves and durations on the
 * GuiController.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolBarView : GuiElement
{
	public BottomBar BottomBar;
	GuiController _guiController;
	[HideInInspector]
	public List<Button> buttons = new List<Button>();

	/// <summary>
	/// Looks up the GuiController on first use and caches it.
	/// </summary>
	GuiController guiController
	{
		get
		{
			if (_guiController == null)
			{
				_guiController = SingleBehaviour<GuiController>.Instance;
			}
			return _guiController;
		}
	}
	
	public void Awake()
	{
		// The width is twice the orthographic size times the aspect ratio. Size 5 at 16:9 gives
		// 17.78, so the scale is 17.78 * 0.6 / 6 = 1.78.
		float targetWorldWidth = (SingleBehaviour<GuiController>.Instance.GuiCamera.orthographicSize * 2) * ((float)Screen.width/Screen.height);
		transform.localScale = Vec3.Uniform(targetWorldWidth*0.6f/6);
		base.Awake();
	}
	
	public virtual void Show(bool reversed = false)
	{
		if (BottomBar != null)
		{
			BottomBar.Show();
		}
		
		base.Show();
		// The total stagger grows with the button count.
		float buttonAppearanceTotalTime = guiController.buttonsAppearanceDuration * buttons.Count;
		AnimationCurve buttonAnimationCurve = guiController.buttonsAppearanceCurve;
		float buttonIntroDuration = guiController.buttonIntroDuration;
		
		float i = 0;
		foreach(Button button in buttons)
		{
			button.Enable();
			float progress = i / buttons.Count;
			// With 5 buttons, a per-button duration of 0.1 and a linear curve, the third button
			// gets 0.4 * 0.5 = 0.2 plus the intro duration. Reversed flips the order.
			button.view.Show(buttonAnimationCurve.Evaluate((reversed) ? 1-progress : progress) * buttonAppearanceTotalTime + buttonIntroDuration);
			i++;
		}
	}
	
	public virtual void Hide()
	{
		if (BottomBar != null)
		{
			BottomBar.Hide();
		}
		
		base.Hide();
		float buttonDisappearanceTotalTime = guiController.buttonsDisappearanceDuration * buttons.Count;
		AnimationCurve buttonAnimationCurve = guiController.buttonsDisappearanceCurve;
		float buttonOutroDuration = guiController.buttonOutroDuration;
		
		float i = 0;
		foreach(Button button in buttons)
		{
			button.Disable();
			// Evaluates the curve at 1 - i/count, so the first button uses the curve's value at 1
			// and later buttons step back toward 0.
			button.view.Hide(buttonAnimationCurve.Evaluate(1-i / buttons.Count) * buttonDisappearanceTotalTime + buttonOutroDuration);
			i++;
		}
	}
}
