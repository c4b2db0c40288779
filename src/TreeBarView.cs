/*
 * Holds the five tree buttons and shows or hides them by rotation. Each button turns about its own
 * pivot, and the whole bar tilts about a point below it. A state of Intro, Idle or Outro, plus a
 * count of running rotation coroutines, decides when the view becomes Idle: only when the last
 * rotation ends during Intro.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TreeBarView  : ToolBarView
{
	public TreeButton SpruceButton;
	public TreeButton BirchButton;
	public TreeButton PineButton;
	public TreeButton AspenButton;
	public TreeButton OakButton;
	public float rotationBlend;
	enum State{Intro, Idle, Outro};
	/// <summary>
	/// The sign multiplies every angle, so hiding and showing turn in opposite directions.
	/// </summary>
	const int HIDE = 1;
	const int SHOW = -1;
	/// <summary>
	/// Starts in Outro to match the hidden pose that LateStart applies.
	/// </summary>
	State state = State.Outro;
	int rotations;
	
	public void Awake()
	{
		buttons.Add(SpruceButton);
		buttons.Add(BirchButton);
		buttons.Add(PineButton);
		buttons.Add(AspenButton);
		buttons.Add(OakButton);
		base.Awake();
	}
	
	public override void LateStart()
	{
		base.LateStart();
		// A time of 0 makes the rate infinite, so the whole hiding turn is applied on the first
		// frame.
		Rotate(HIDE, 0);
	}
	
	public override void Show (bool reversed = false)
	{
		base.Show(reversed);
		if (state == State.Outro)
		{
			state = State.Intro;
			Rotate(SHOW, 0.75f);
		}
	}
	
	public override void Hide()
	{
		base.Hide();
		// Turns back only from a shown or showing state, so repeated Hide calls do not
		// over-rotate.
		if (state != State.Outro) Rotate(HIDE, 0.5f);
		state = State.Outro;
	}
	
	public bool IsAnimating()
	{
		return state != State.Idle;
	}
	
	public void Rotate(int sign, float rotatingTime = 0.75f)
	{
		// Spruce gets a zero turn but still counts as a running rotation.
		StartCoroutine(RotateButton(SpruceButton.trans, SpruceButton.pivot, Vector3.up, 0f, 0f));
		StartCoroutine(RotateButton(BirchButton.trans, BirchButton.pivot, Vector3.up, sign*90f, rotatingTime));
		// On showing, the Pine and Oak selection icons are hidden during the turn and reappear
		// past 60% of it.
		StartCoroutine(RotateButton(PineButton.trans, PineButton.pivot, Vector3.up, sign*90f, rotatingTime, (sign == SHOW) ? PineButton : null));
		StartCoroutine(RotateButton(AspenButton.trans, AspenButton.pivot, Vector3.up, sign*-90f, rotatingTime));
		StartCoroutine(RotateButton(OakButton.trans, OakButton.pivot, Vector3.up, sign*-90f, rotatingTime, (sign == SHOW) ? OakButton : null));
		// The whole bar tilts 90 degrees about its x axis, around a point 2 units below, in three
		// quarters of the button time.
		StartCoroutine(RotateButton(transform, new Vector3(0,-2,0), Vector3.right, sign*90, rotatingTime*0.75f));
	}
	
	public IEnumerator RotateButton(Transform tree, Vector3 localPivot, Vector3 localAxis, float rotateAmount, float rotateTime, TreeButton removeIcon = null)
	{
		rotations++;
		float step = 0;
		float rate = 1/rotateTime;
		float smoothStep = 0;
		float lastStep = 0;
		// The pivot and axis are recomputed every frame, because the object and its parent move
		// while turning.
		Vector3 pivot = tree.TransformPoint(localPivot);
		Vector3 axis = tree.TransformDirection(localAxis);
		
		if (removeIcon != null) removeIcon.SelectedTarget.renderer.enabled = false;
		
		while (step < 1)
		{
			pivot = tree.TransformPoint(localPivot);
			axis = tree.TransformDirection(localAxis);
			step += Time.deltaTime * rate;
			smoothStep = Mathf.SmoothStep(0f,1f,step);
			
			// Applies only the increment in smoothed progress; for a 90-degree turn, going from
			// step 0.5 to 0.6 moves smoothStep from 0.5 to 0.648, which turns 13.3 degrees.
			tree.RotateAround(pivot, axis, rotateAmount * (smoothStep - lastStep));
			if (removeIcon != null && step > 0.6f)
			{
				removeIcon.SelectedTarget.renderer.enabled = true;
				removeIcon = null;
			}
			
			lastStep = smoothStep;
			yield return null;
		}
		
		// Applies any remaining fraction, 1 - lastStep, and shows a still-hidden icon.
		if (step > 1) 
		{
			pivot = tree.TransformPoint(localPivot);
			if (removeIcon != null)
			{
				removeIcon.SelectedTarget.renderer.enabled = true;
				removeIcon = null;
			}
			axis = tree.TransformDirection(localAxis);
			tree.RotateAround(pivot, axis, rotateAmount * (1f-lastStep));
		}
		
		// Hide during an intro sets Outro, so finishing that rotation does not mark the view Idle.
		if (--rotations == 0 && state == State.Intro)
		{
			state = State.Idle;
		}
	}
	
	// Update is called once per frame
	public override void Update()
	{
		
	}
}
