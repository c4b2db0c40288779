/*
 * A base for tool bars that tracks the pressed button and tool and the selected button and tool.
 * Update polls the pressed button: a release selects its tool through the ToolController, and a
 * drag-out releases the touch and, one frame later, may hand that touch to the ToolController as a
 * drag. The selectedToolButton setter keeps the buttons' Selected and ToolBarActive flags in step.
 * With toggleButton set, assigning the already selected button clears the selection. Start must
 * run before any selection, since it fetches the ToolController.
 */
using System.Collections;
using UnityEngine;

public class ToolBar : MonoBehaviour
{
	protected NatureTool selectedTool;
	protected Button _selectedToolButton;
	protected NatureTool pressedTool;
	protected Button pressedToolButton;
	protected ToolController toolController;	
	protected bool toggleButton;
	protected bool buttonSelected;
	protected bool draggedOut;
	
	protected bool hidden;
	
	protected Button selectedToolButton
	{
		get
		{
			return _selectedToolButton;
		}
		set
		{
			// Records whether this assignment changed the selection.
			buttonSelected = _selectedToolButton != value;
			if (_selectedToolButton != value)
			{
				if (_selectedToolButton != null)
				{
					_selectedToolButton.Selected = false;
					_selectedToolButton.ToolBarActive = false;
				}
				
				_selectedToolButton = value;
				
				if (value != null)
				{
					_selectedToolButton.Selected = true;
					_selectedToolButton.ToolBarActive = true;
				}
			}
			else if (toggleButton)
			{
				if (_selectedToolButton != null)
				{
					_selectedToolButton.Selected = false;
					_selectedToolButton = null;
					toolController.SelectTool(null, true);
				}
			}
		}
	}
	
	public void Update()
	{
		// A hidden bar neither processes presses nor runs VisibleUpdate.
		if (hidden) return;
		if (pressedToolButton != null)
		{
			// A drag-out is checked before a release, so a press that leaves the button is not
			// treated as a tap.
			if (pressedToolButton.OnPressOut)
			{
				OnPressOut();
			}
			else if (pressedToolButton.OnPressRelease)
			{
				OnPressRelease();
			}
		}
		
		VisibleUpdate();
	}
	
	public void Start()
	{
		toolController = SingleBehaviour<ToolController>.Instance;
	}
	
	public virtual void VisibleUpdate()
	{
		
	}
	
	public virtual void Hide()
	{
		hidden = true;
		selectedToolButton = null;
	}
	
	public virtual void Show()
	{
		hidden = false;
	}
	
	public virtual void OnPress(NatureTool tool, Button button)
	{
		pressedTool = tool;
		pressedToolButton = button;
		pressedToolButton.ToolBarActive = true;
		draggedOut = false;
	}
	
	public virtual void OnPressRelease()
	{
		// After a drag-out, OnPressOut has already cleared the pressed fields, so a release does
		// nothing.
		if (!draggedOut)
		{
			selectedToolButton = pressedToolButton;
			// A null result here means toggling cleared the selection, so the selected tool is
			// cleared too.
			if (selectedToolButton != null)
			{
				if (pressedTool != null)
				{
					selectedTool = pressedTool;
					toolController.SelectTool(selectedTool, true);
				}
			}
			else
			{
				selectedTool = null;
			}
			
			pressedTool = null;
			pressedToolButton = null;
		}
	}
	
	IEnumerator WaitAndCheckSelection(NatureTool prevSelectedTool, Button prevButton, STTouch touch)
	{
		yield return null;
		// After one frame, if the selected tool is still the dragged one or no new press happened,
		// the dragged tool is selected again and starts a drag with the original touch.
		if (selectedTool == prevSelectedTool || pressedTool == null)
		{
			toolController.SelectTool(prevSelectedTool, true);
			toolController.BeginDrag(touch);
			
			selectedToolButton = prevButton;
			selectedTool = prevSelectedTool;
		}
	}
	
	public virtual void OnPressOut()
	{
		if (!draggedOut)
		{
			draggedOut = true;
			
			// The touch is captured for the coroutine before ReleaseTouch runs on the button.
			if (pressedTool != null) StartCoroutine(WaitAndCheckSelection(pressedTool, pressedToolButton, pressedToolButton.touch));
			
			pressedToolButton.ReleaseTouch();
			pressedTool = null;
			pressedToolButton = null;
		}
	}
}
