using System.Collections;
using UnityEngine;

/// <summary>
/// Runs tweens: each frame the update gets the progress, the curve's value at elapsed / duration (plain time without a
/// curve). A tween ends when the update returns false or after the call at time 1.
/// </summary>
public class SimplyTween : SingleBehaviour<SimplyTween>
{
	public delegate bool TweenDelegate(float progress);

	public void StartTween(TweenDelegate update, float duration, AnimationCurve curve, float delay = 0)
	{
		StartCoroutine(Tween(update, duration, curve, delay));
	}

	IEnumerator Tween(TweenDelegate update, float duration, AnimationCurve curve, float delay)
	{
		if (delay > 0)
		{
			yield return new WaitForSeconds(delay);
		}
		float elapsed = 0;
		while (true)
		{
			float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
			if (!update(curve == null ? t : curve.Evaluate(t)) || t >= 1)
			{
				yield break;
			}
			yield return null;
			elapsed += Time.deltaTime;
		}
	}
}
