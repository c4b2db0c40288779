using UnityEngine;

/// <summary>
/// The drawn part of a button: after a delay it grows from nothing to its own scale, or shrinks away.
/// </summary>
public class ButtonView : MonoBehaviour
{
	const float Duration = 0.25f;
	Vector3 scale;
	int version;

	void Awake()
	{
		scale = transform.localScale;
	}

	public void Show(float delay)
	{
		Tween(SingleBehaviour<GuiController>.Instance.buttonIntroCurve, delay, true);
	}

	public void Hide(float delay)
	{
		Tween(SingleBehaviour<GuiController>.Instance.buttonOutroCurve, delay, false);
	}

	/// <summary>
	/// A later Show or Hide ends the tween of an earlier one.
	/// </summary>
	void Tween(AnimationCurve curve, float delay, bool grow)
	{
		int current = ++version;
		SingleBehaviour<SimplyTween>.Instance.StartTween(delegate(float progress) {
			if (current != version)
			{
				return false;
			}
			transform.localScale = scale * (grow ? progress : 1 - progress);
			return true;
		}, Duration, curve, delay);
	}
}
