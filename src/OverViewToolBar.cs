/*
 * Overview toolbar whose five tools are components on the same object. Each frame it passes at
 * most one pressed button to the base OnPress. The tree tool is selected whenever the bar is
 * shown. Tapping the tree button while it is already selected toggles the tree bar one frame
 * later. Dragging out of the selected zoom button forces zoom selection and hands the touch to the
 * tool controller as a drag.
 */
using UnityEngine;
using System.Collections;

public class OverViewToolBar : ToolBar {
	
    private ZoomTool zoomTool;
    private RaiseTool raiseTool;
    private DigTool digTool;
	private TreeTool treeTool;
	private RemoveTreeTool removeTreeTool;
    private Transform trans;
    public OverViewToolBarView view;
    public GameObject SelectedIndicatorPrefab;

	private bool Started = false;

    void Awake() {
		// trans is cached in Awake because Start uses it to reparent the bar under the GUI
		// controller.
		trans = transform;
	}
	
	// Use this for initialization
	void Start () {
		if (Started) {
			return;
		}
		base.Start();
        zoomTool = GetComponent<ZoomTool>();
		trans.parent = SingleBehaviour<GuiController>.Instance.transform;
        raiseTool = GetComponent<RaiseTool>();
		digTool = GetComponent<DigTool>();
		treeTool = GetComponent<TreeTool>();
		removeTreeTool = GetComponent<RemoveTreeTool>();
		// The first setup selects the tree tool itself, then calls Show; later Show calls redo
		// this selection.
		toolController.SelectTool(treeTool, false);
		selectedToolButton = view.TreeToolButton;
		Show();
		Started = true;
	}

	public override void Show() {
		if (Started) {
			toolController.SelectTool(treeTool, false);
			selectedTool = null;
			selectedToolButton = view.TreeToolButton;
		}
		base.Show();
		view.Show(false);
    }

	public override void Hide() {
		selectedToolButton = null;
		base.Hide();
		view.Hide();
	}

    public override void VisibleUpdate() {
		// The else-if order handles at most one press per frame. Dig is checked first and zoom
		// last.
		if (view.DigToolButton.OnPress == true) {
			OnPress(digTool, view.DigToolButton);
        }
		else if (view.RaiseToolButton.OnPress == true) {
			OnPress(raiseTool, view.RaiseToolButton);
		}
		else if (view.TreeToolButton.OnPress == true) {
			OnPress(treeTool, view.TreeToolButton);
		}
		else if (view.RemoveTreeToolButton.OnPress == true) {
			OnPress(removeTreeTool, view.RemoveTreeToolButton);
		}
		else if (view.ZoomToolButton.OnPress == true) {
			OnPress(zoomTool, view.ZoomToolButton);
		}

		// A release on the tree button while it is already selected, without dragging out, counts
		// as a tap that may toggle the tree bar.
		if (selectedToolButton != null && !draggedOut && selectedToolButton == view.TreeToolButton && selectedToolButton.OnPressRelease == true) {
			StartCoroutine(WaitAndCheckPressed(selectedToolButton));
		}
    }

	IEnumerator WaitAndCheckPressed(Button prevButton) {
		// Waits one frame. If another button became pressed or the selection changed in that time,
		// the tree bar is left alone.
		yield return null;
		if (pressedToolButton == null && selectedToolButton == prevButton) {
			SingleBehaviour<GuiController>.Instance.ToggleTreeBar();
		}
	}

	void ForceZoomSelection() {
		toolController.SelectTool(zoomTool, true);

		// The button's touch goes to the tool controller's drag before the button releases it, and
		// the pressed state is then cleared.
		toolController.BeginDrag(pressedToolButton.touch);
		pressedToolButton.ReleaseTouch();
		pressedTool = null;
		pressedToolButton = null;

		selectedToolButton = view.ZoomToolButton;
		selectedTool = zoomTool;
	}

    public override void OnPressOut() {
		// Dragging out of the tree button hides the tree bar and then runs the base handling.
		// Dragging out of the selected zoom button forces zoom and skips the base handling.
		if (selectedToolButton == view.TreeToolButton) {
			SingleBehaviour<GuiController>.Instance.HideTreeBar();
		} else if (pressedToolButton == selectedToolButton && selectedToolButton == view.ZoomToolButton) {
			ForceZoomSelection();
			return;
		}
		base.OnPressOut();
    }
}
