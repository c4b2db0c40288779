using UnityEngine;

/// <summary>
/// Base of the tools that ToolController selects and feeds a map drag.
/// </summary>
public class NatureTool : MonoBehaviour
{
	public virtual SAEffect SelectEffect { get { return null; } }

	public virtual void Select()
	{
	}

	public virtual void Deselect()
	{
	}

	public virtual void BeginDrag(STTouch touch)
	{
	}

	public virtual void Drag(STTouch touch)
	{
	}

	public virtual void EndDrag(STTouch touch)
	{
	}

	protected static void Play(SAEffect effect)
	{
		SimplyAudio.Instance.PlayEffect(effect);
	}

	protected static Vector3 MapPos(STTouch touch)
	{
		return ToolController.Instance.ScreenToMapPos(touch.Position);
	}
}
