/*
 * Shows the icon for the tree tool's selected brush. When the brush changes, it shrinks the
 * current icon to near zero, swaps in the new icon at that small scale, and grows it back to full
 * size. This happens only while the current tool is a TreeTool.
 */
using UnityEngine;
using CalnoBex.Leaf;

public class TreeToolButton : Button
{
	public GameObject spruceIcon;
	public GameObject birchIcon;
	public GameObject pineIcon;
	public GameObject aspenIcon;
	public GameObject oakIcon;
	GameObject currentIcon;
	ToolController toolController;

	public void Start()
	{
		base.Start();
		currentIcon = spruceIcon;
		toolController = SingleBehaviour<ToolController>.Instance;
	}
	
	public void Update()
	{
		base.Update();
		TreeTool tree = toolController.currentTool as TreeTool;
        if (tree != null)
        {
			GameObject newIcon = null;
			// Alder shows the aspen icon. A category with no case leaves newIcon null, so no swap
			// starts.
			switch(tree.SelectedBrush)
			{
				case TreeCategory.Birch: newIcon = birchIcon; break;
				case TreeCategory.Pine: newIcon = pineIcon; break;
				case TreeCategory.Spruce: newIcon = spruceIcon; break;
				case TreeCategory.Alder: newIcon = aspenIcon; break;
				case TreeCategory.Oak: newIcon = oakIcon; break;
			}
			
			if (currentIcon != newIcon && newIcon != null)
			{
				// Shrinks by a fraction of 25 times the frame time; at 60 fps the fraction is
				// 0.417, so a scale of 1 becomes 0.583.
				float value = Mathf.Lerp(currentIcon.transform.localScale.x, 0f, Time.deltaTime * 25f);
				currentIcon.transform.localScale = Vec3.Uniform(value);
				
				// Below 0.01 the icons swap, and the new icon inherits the tiny scale so it grows
				// in from almost nothing.
				if (value < 0.01f)
				{
					currentIcon.SetActive(false);
					newIcon.transform.localScale = currentIcon.transform.localScale;
					currentIcon = newIcon;
					currentIcon.SetActive(true);
				}
			}
			else
			{
				// Grows toward full size quickly; Lerp clamps its factor, so it never passes a
				// scale of 1.
				currentIcon.transform.localScale = Vector3.Lerp(currentIcon.transform.localScale, Vector3.one, Time.deltaTime * 50f);
			}
		}
	}
}
