/*
 * A base for menus that only records its visibility in Visible; subclasses can override Show and
 * Hide to add behavior.
 */
using UnityEngine;

public class PopupMenu : MonoBehaviour
{
	public bool Visible;
	
	public virtual void Show ()
	{
		Visible = true;
	}
	
	public virtual void Hide ()
	{
		Visible = false;
	}
}
