/*
 * Slides a GUI element between a hidden and a shown position, which LateStart converts to global
 * coordinates. Show and Hide only set the direction and the speed. Update moves animationTime
 * within 0 to AnimationDuration and places the element along a quadratic ease between the two
 * points.
 */
using UnityEngine;

public class GuiElement : GuiAlignment {

	public Vector3 ShowPosition;
	public Vector3 HidePosition;
    public int showingDirection = 1;
    public int hidingDirection = -1;
	public float AnimationDuration = 0.5f;

	protected float animationTime;
	public int direction;

	private bool started;
	private float animationSpeed;

    public override void LateStart() {
        ShowPosition = LocalToGlobalPosition(ShowPosition);
        HidePosition = LocalToGlobalPosition(HidePosition);
    }

    public virtual void Show() {
		direction = showingDirection;
		animationSpeed = 1f;
	}

	public virtual void Hide() {
		direction = hidingDirection;
		// Hiding runs 1.5 times faster than showing. With the default 0.5 s duration, a fully
		// shown element hides in about 0.33 s.
		animationSpeed = 1.5f;
	}

	public virtual void LatestStart() {
	}

	public virtual void Update() {
		// LatestStart is called once, on the first Update.
		if (!started) {
			started = true;
			LatestStart();
		}
		animationTime = Mathf.Clamp(animationTime + direction * Time.deltaTime * animationSpeed, 0, AnimationDuration);
		float p = Ease.QuadEaseIn(animationTime/AnimationDuration, 0, 1, 1);
		trans.position = Vector3.Lerp(HidePosition, ShowPosition, p);
	}

}
