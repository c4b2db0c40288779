/*
 * A tool bar of tree species buttons. Show marks the button matching the tree tool's brush and
 * parks SelectedIndicator in that button's slot. Once the view has finished animating,
 * VisibleUpdate polls the buttons: a press or press-in selects the brush. A drag-out or release
 * closes the bar one frame later if that button is still selected, and a drag-out also hands its
 * touch to the ToolController.
 */
using UnityEngine;
using System.Collections;
using CalnoBex.Leaf;

public class TreeBar : ToolBar
{
	public TreeBarView view;
	public Transform SelectedIndicator;
	TreeTool treeTool;
    
    public void Awake()
	{
		// Calling Start from Awake sets toolController before any Show can use it.
		Start();
	}
	
	public override void Show()
	{
		base.Show();
		view.Show(false);
		// treeTool is set only when the current tool is a TreeTool, and SelectTreeButton relies on
		// it.
		treeTool = toolController.currentTool as TreeTool;
 	    if (treeTool != null)
 	    {
 	        view.buttons.ForEach(delegate(Button button) {
	 	        if ((button as TreeButton).TreeBrush == treeTool.SelectedBrush)
	 	        {
					selectedToolButton = button;
					// The indicator is reparented into the matching button's slot, and the slot's
					// own renderer is hidden while the indicator sits there.
					SelectedIndicator.parent = (button as TreeButton).SelectedIndicator;
					SelectedIndicator.parent.renderer.enabled = false;
					SelectedIndicator.localRotation = Quaternion.identity;
					SelectedIndicator.localScale = Vector3.one;
				}
			});
		}
	}
	
	public override void Hide()
	{
		base.Hide();
		view.Hide();
	}
	
	public void Update()
	{
		base.Update();
		// Each frame eases the indicator toward a local offset of 0.01 on z, so after a reparent
		// it slides into the new slot.
		SelectedIndicator.localPosition = Vector3.Lerp(SelectedIndicator.localPosition, Vector3.forward * 0.01f, Time.deltaTime * 30f);
	}
		
	IEnumerator WaitAndCheck(Button but, STTouch touch)
	{
		yield return null;
		// Acts only if the button is still the selected one after the one-frame wait.
		if (but != null && selectedToolButton == but)
		{
			SingleBehaviour<GuiController>.Instance.HideTreeBar();
			if (touch != null) toolController.BeginDrag(touch);
		}
	}
	
	void SelectTreeButton(Button button)
	{
		// Shows the previous slot's renderer again before the indicator leaves it.
		SelectedIndicator.parent.renderer.enabled = true;
		selectedToolButton = button;
		treeTool.SelectBrush((button as TreeButton).TreeBrush);
		// Passes a null tool, so the release path selects no tool through the ToolController.
		OnPress(null, button);
		SelectedIndicator.parent = (button as TreeButton).SelectedIndicator;
		SelectedIndicator.parent.renderer.enabled = false;
		SelectedIndicator.localRotation = Quaternion.identity;
		SelectedIndicator.localScale = Vector3.one;
	}
	
	public override void VisibleUpdate()
	{
		// Button input is ignored while the view is still rotating.
		if (!view.IsAnimating())
		{
			view.buttons.ForEach(delegate(Button button) {
				if (button.OnPress || button.OnPressIn)
				{
					SelectTreeButton(button);
				}
				else if (button.OnPressOut)
				{
					StartCoroutine(WaitAndCheck(button, button.touch));
				}
				else if (button.OnPressRelease)
				{
					StartCoroutine(WaitAndCheck(button, null));
				}
			});
		}
	}
}
