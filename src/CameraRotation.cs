using UnityEngine;

/// <summary>
/// Two side buttons; pulling one inward turns the camera in use about the point at the screen centre.
/// </summary>
public class CameraRotation : SingleBehaviour<CameraRotation>
{
	public RotationButton LeftButton;
	public RotationButton RightButton;
	/// <summary>
	/// Degrees a second at full pull.
	/// </summary>
	public float Speed = 90f;
	RotationButton dragged;
	STTouch touch;
	float startX;

	public void Enable()
	{
		Listen(LeftButton);
		Listen(RightButton);
	}

	public void Disable()
	{
		Unlisten(LeftButton);
		Unlisten(RightButton);
		dragged = null;
	}

	void Listen(RotationButton button)
	{
		button.Show();
		STColliderButton b = button.GetComponent<STColliderButton>();
		b.MainCamera = GuiController.Instance.GuiCamera;
		b.OnSTColliderButtonPress += OnPress;
		b.OnSTColliderButtonRelease += OnRelease;
		b.OnSTColliderButtonCancel += OnRelease;
	}

	void Unlisten(RotationButton button)
	{
		button.Hide();
		STColliderButton b = button.GetComponent<STColliderButton>();
		b.OnSTColliderButtonPress -= OnPress;
		b.OnSTColliderButtonRelease -= OnRelease;
		b.OnSTColliderButtonCancel -= OnRelease;
	}

	/// <summary>
	/// How far the finger has pulled inward since the press, in fifths of the screen width, 0-1.
	/// A FlipX button sits on the left edge, so inward is +x there.
	/// </summary>
	float Pull()
	{
		return Mathf.Clamp01((touch.Position.x - startX) * (dragged.FlipX ? 5f : -5f) / Screen.width);
	}

	/// <summary>
	/// RotationButton mirrors the drag value of a button without FlipX, so it is mirrored here too.
	/// </summary>
	float ButtonValue(float p)
	{
		return dragged.FlipX ? p : 1 - p;
	}

	void OnPress(STColliderButton button, STTouch t)
	{
		touch = t;
		startX = t.Position.x;
		dragged = button.GetComponent<RotationButton>();
		dragged.StartDrag(ButtonValue(0));
	}

	void OnRelease(STColliderButton button, STTouch t)
	{
		dragged.EndDrag();
		dragged = null;
	}

	void Update()
	{
		if (dragged == null)
		{
			return;
		}
		float p = Pull();
		dragged.UpdateDrag(ButtonValue(p));
		float angle = p * Speed * Time.deltaTime * (dragged == LeftButton ? 1 : -1);
		CameraController cc = CameraController.Instance;
		if (cc.MainCamera == cc.zoomviewCamera.camera)
		{
			cc.zoomviewCamera.Rotate(angle);
		}
		else
		{
			cc.MainCamera.transform.RotateAround(ToolController.Instance.ScreenToMapPos(new Vector2(Screen.width / 2f, Screen.height / 2f)), Vector3.up, angle);
		}
	}
}
