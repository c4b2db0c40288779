/*
 * Home button that takes its touch events from the GUI camera and passes them to the base Button
 * handlers. It slides in through its GuiElement after a short delay, and it slides out and
 * disables itself when hidden.
 */
using UnityEngine;
using System.Collections;

public class HomeButton : Button {
    public GuiElement guiElem;
    
    public void Start() {
        TouchButton.MainCamera = SingleBehaviour<GuiController>.Instance.GuiCamera;
		TouchButton.OnSTColliderButtonRelease += OnReleaseDelegate;
		TouchButton.OnSTColliderButtonCancel += OnCancelDelegate;
		TouchButton.OnSTColliderButtonPress += OnPressDelegate;
		TouchButton.OnSTColliderButtonMouseout += OnMouseoutDelegate;
	}

    public void Show() {
        StartCoroutine(ShowCR());
    }

    private IEnumerator ShowCR() {
        // The button starts sliding in 0.4 s after Show. Its renderer is enabled one frame after
        // the slide begins.
        yield return new WaitForSeconds(0.4f);
        guiElem.Show();
        yield return new WaitForEndOfFrame();
        view.GetComponentInChildren<UnityEngine.Renderer>().enabled = true;
    }

    public void Hide() {
        // Stops a pending ShowCR so a quick Show then Hide does not slide the button back in.
        StopAllCoroutines();
        guiElem.Hide();
        Disable();
    }

    protected void OnReleaseDelegate(STColliderButton button, STTouch touch) {
        OnPressReleaseDelegate(button, touch);
    }

}
