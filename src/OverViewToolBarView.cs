/*
 * Registers the five tool buttons in the base view's button list before the base Awake runs.
 */
using UnityEngine;

public class OverViewToolBarView : ToolBarView {
	public Button RaiseToolButton;
	public Button TreeToolButton;
	public Button RemoveTreeToolButton;
	public Button DigToolButton;
	public Button ZoomToolButton;

	public void Awake() {
		buttons.Add(ZoomToolButton);
		buttons.Add(RaiseToolButton);
		buttons.Add(DigToolButton);
		buttons.Add(TreeToolButton);
		buttons.Add(RemoveTreeToolButton);
		// The base Awake runs after all the adds, so it sees the full list, with the zoom button
		// first.
		base.Awake();
	}
}
