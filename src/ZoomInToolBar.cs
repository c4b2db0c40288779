/*
 * The tool bar for the zoomed-in view, which shows a food bar and toggles the camera tool from the
 * GuiController's camera button. Start runs lazily from Show and clears any selected tool.
 */
using UnityEngine;

public class ZoomInToolBar : ToolBar
{
	public ZoomInToolBarView view;

	CameraTool cameraTool;
	public FoodTool foodTool;
	
	public FoodBar FoodBar;
	
	Transform trans;
	
	bool Started = false;


	public void Awake ()
	{
		trans = transform;
		// With toggling off, pressing the selected button again does not deselect it.
		toggleButton = false;
		// Hands the FoodBar the inspector-assigned food tool; Start later replaces this bar's own
		// field with the component found on the object.
		FoodBar.foodTool = foodTool;
	}
	
	void Start ()
	{
		// Guarded so that both Show and the engine can call it and setup happens only once.
		if (Started) return;
		base.Start();
		cameraTool = GetComponent<CameraTool>();
		foodTool = GetComponent<FoodTool>();
		// Moves the bar under the GuiController's transform.
		trans.parent = SingleBehaviour<GuiController>.Instance.transform;
		toolController.SelectTool(null, true);
		selectedToolButton = null;
		Started = true;
	}
	
	public override void Show()
	{
		Start();
		view.Show(false);
		FoodBar.Show();
	}
	
	public override void Hide()
	{
		// base.Hide is not called here, so the hidden flag stays unchanged and Update keeps
		// running VisibleUpdate.
		selectedToolButton = null;
		view.Hide();
		FoodBar.Hide();
	}
	
	public override void VisibleUpdate()
	{
		if (SingleBehaviour<GuiController>.Instance.cameraButton.OnPress)
		{
			// Each camera button press switches between the camera tool and no tool.
			if (toolController.currentTool is CameraTool)
			{
				toolController.SelectTool(null, true);
			}
			else
			{
				toolController.SelectTool(cameraTool, true);
			}
		}
	}
}
