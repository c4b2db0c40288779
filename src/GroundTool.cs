using UnityEngine;

/// <summary>
/// Base of the dig and raise tools: while dragged, the ground under the finger moves by Speed a second.
/// </summary>
public abstract class GroundTool : NatureTool
{
	public float Speed = 1f;

	/// <summary>
	/// -1 lowers the ground, 1 raises it.
	/// </summary>
	protected abstract float Sign { get; }

	public override void Drag(STTouch touch)
	{
		NatureController.Instance.ChangeGround(Vec2.XZ(MapPos(touch)), Sign * Speed * Time.deltaTime);
	}
}
