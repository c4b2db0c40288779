using UnityEngine;

/// <summary>
/// A GUI button over an STColliderButton. The On* flags are true for the one frame in which it happened: OnPress
/// (pressed here), OnPressIn (slid in while held), OnPressOut (slid out, the touch is kept so a tool bar can hand it
/// on) and OnPressRelease.
/// </summary>
public class Button : MonoBehaviour
{
	public delegate void BackDelegate();

	public STColliderButton TouchButton;
	public ButtonView view;
	public Transform SelectedTarget;
	[HideInInspector]
	public Transform trans;
	[HideInInspector]
	public bool Selected, ToolBarActive, Pressed, OnPress, OnPressIn, OnPressOut, OnPressRelease;
	[HideInInspector]
	public STTouch touch;
	protected bool animateSelectedTarget = true;
	public event BackDelegate OnDoBack;
	Vector3 targetPosition;

	public void Awake()
	{
		trans = transform;
		if (TouchButton == null)
		{
			TouchButton = GetComponent<STColliderButton>();
		}
	}

	public void Start()
	{
		TouchButton.MainCamera = SingleBehaviour<GuiController>.Instance.GuiCamera;
		TouchButton.OnSTColliderButtonPress += OnPressDelegate;
		TouchButton.OnSTColliderButtonRelease += OnPressReleaseDelegate;
		TouchButton.OnSTColliderButtonCancel += OnCancelDelegate;
		TouchButton.OnSTColliderButtonMouseout += OnMouseoutDelegate;
		if (SelectedTarget != null)
		{
			targetPosition = SelectedTarget.localPosition;
		}
	}

	public void Update()
	{
		if (TouchButton.enabled && Input.GetKeyUp(KeyCode.Escape) && OnDoBack != null)
		{
			OnDoBack();
		}
		// A selected target stands raised above its place.
		if (animateSelectedTarget && SelectedTarget != null)
		{
			Vector3 target = targetPosition + (Selected ? Vector3.up * 0.2f : Vector3.zero);
			SelectedTarget.localPosition = Vector3.Lerp(SelectedTarget.localPosition, target, Time.deltaTime * 10f);
		}
	}

	void LateUpdate()
	{
		OnPress = OnPressIn = OnPressOut = OnPressRelease = false;
	}

	public void Enable()
	{
		TouchButton.enabled = true;
	}

	public void Disable()
	{
		TouchButton.enabled = false;
	}

	public void ReleaseTouch()
	{
		TouchButton.ReleaseTouch();
		touch = null;
		Pressed = false;
	}

	protected void OnPressDelegate(STColliderButton button, STTouch touch)
	{
		this.touch = touch;
		Pressed = true;
		if (touch.State == STTouchState.Move)
		{
			OnPressIn = true;
		}
		else
		{
			OnPress = true;
		}
	}

	protected void OnPressReleaseDelegate(STColliderButton button, STTouch touch)
	{
		this.touch = null;
		Pressed = false;
		OnPressRelease = true;
	}

	protected void OnCancelDelegate(STColliderButton button, STTouch touch)
	{
		this.touch = null;
		Pressed = false;
	}

	protected void OnMouseoutDelegate(STColliderButton button, STTouch touch)
	{
		Pressed = false;
		OnPressOut = true;
	}
}
