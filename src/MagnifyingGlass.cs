/*
 * Magnifier that follows the target selected on the zoom tool button. While that target is active,
 * it copies the target's position, opposite z rotation and scale. When the target is inactive, it
 * eases toward the targets that MoveTo sets. Outside the button's collider it grows to about ten
 * times its original size and keeps aiming the overview camera at the map point under its centre.
 * Inside the collider it settles back onto the target.
 */
using UnityEngine;

public class MagnifyingGlass : MonoBehaviour {
    private Transform trans;
    private Renderer rend;
    
    private bool started;
    public Transform CenterMagnifier;
    [HideInInspector]
    public ZoomToolButton ZoomToolButton;
    [HideInInspector]
    public bool MagnifierOut = false;

    private bool doInitialRotation;

    private ToolController toolController;
    private OverViewCameraController overviewCamera;
    private Camera guiCamera;
    private Vector3 lastPos;
    private Vector3 originalPosition;
    private Vector3 originalScale;
    private Vector3 targetScaleWhenActive;
    private Vector3 targetPosition;
    private Quaternion targetRotation;
	private float accel;
	private float scaleTime;
    
    /// <summary>
    /// Guarded so Enable can run this setup on demand, even before Unity's Start.
    /// </summary>
    void Start() {
        if (started) {
            return;
        }
        trans = transform;
        rend = trans.GetComponentInChildren<Renderer>();
        originalPosition = trans.position;
        originalScale = trans.localScale;
        // The enlarged size used outside the button is ten times the original scale.
        targetScaleWhenActive = originalScale*10;
        targetRotation = trans.localRotation;
        overviewCamera = SingleBehaviour<OverViewCameraController>.Instance;
        toolController = SingleBehaviour<ToolController>.Instance;
        guiCamera = SingleBehaviour<GuiController>.Instance.GuiCamera;
        started = true;
    }

    public void Enable() {
        Start();
		this.ZoomToolButton.HideIcon();
		Vector2 screenCord = new Vector2(Screen.width * 0.5f, Screen.height * 0.3f);
		MoveTo(SingleBehaviour<GuiController>.Instance.GuiCamera.ScreenToWorldPoint(screenCord), screenCord);
		rend.enabled = true;
		scaleTime = 0;
	}
	
	void Update () {
		// ZoomToolButton is assigned from outside. Until then Update does nothing.
		if (this.ZoomToolButton == null) {
			return;
		}
		Transform t = this.ZoomToolButton.SelectedTarget;
		Vector3 pos = t.position;
		// The magnifier keeps its own depth instead of the target's.
		pos.z = originalPosition.z;
		if (t.gameObject.activeSelf == true) {
			trans.position = pos;
			Vector3 v = trans.localRotation.eulerAngles;
			v.z = -t.localRotation.eulerAngles.z;
			trans.localRotation = Quaternion.Euler(v);
			trans.localScale = t.localScale;
		} else {
			// scaleTime rises to 1 over one second of inactive-target frames, and Enable resets it
			// to 0.
			scaleTime = Mathf.Clamp01(scaleTime + Time.deltaTime);
			// The test point is moved to the collider's centre depth, so Contains effectively
			// checks only x and y.
			lastPos.z = this.ZoomToolButton.collider.bounds.center.z;
			pos.z = lastPos.z;
			Vector3 targetScale;
			if (this.ZoomToolButton.collider.bounds.Contains(lastPos)) {
				targetScale = t.localScale;
				targetPosition = t.position;
				Vector3 v = trans.localRotation.eulerAngles;
				v.z = -t.localRotation.eulerAngles.z;
				targetRotation = Quaternion.Euler(v);
				MagnifierOut = false;
            } else {
				// The scale factor is 1 plus 0.03 times the eased value, so an eased value of 1
				// makes it 3% above ten times the original.
				targetScale = Vec3.Uniform(targetScaleWhenActive.x * (1 + Ease.BackEaseOut(scaleTime * 0.35f, 0, 1, 0.35f) * 0.03f));
				MagnifierOut = true;
				// The camera is re-aimed every frame while the magnifier is out.
				Vector3 mapPos = toolController.ScreenToMapPos(ScreenCoordCenterMagnifier());
				overviewCamera.ZoomAndAimAt(mapPos);
			}
			// Rotation, scale and position ease at rates of 10, 50 and 30 per second, scaled by
			// deltaTime.
			trans.localRotation = Quaternion.Lerp(trans.localRotation, targetRotation, Time.deltaTime * 10);
            
			trans.localScale = Vector3.Lerp(trans.localScale, targetScale, Time.deltaTime * 50);

			trans.position = Vector3.Lerp(trans.position, targetPosition, Time.deltaTime * 30);
        }
    }

    internal void Disable() {
        this.ZoomToolButton.ShowIcon();
        rend.enabled = false;
    }

    public Vector2 ScreenCoordCenterMagnifier() {
		return guiCamera.WorldToScreenPoint(CenterMagnifier.position);
    }

    internal void MoveTo(Vector3 p, Vector2 screenCords) {
        // The point takes the magnifier's original depth, and targetPosition changes only when the
        // point actually moves.
        p.z = originalPosition.z;
		Vector3 diff = p - lastPos;
        lastPos = p;
		if (diff.magnitude > 0) {
			targetPosition = p;
			// The tilt runs from -45° at the left edge to +45° at the right edge. At 75% of the
			// screen width it is +22.5°. The tilt only applies while the magnifier is out.
			Quaternion stickRotation = Quaternion.Lerp(Quaternion.Euler(0, 0, -45), Quaternion.Euler(0, 0, 45), screenCords.x/Screen.width);
			if (MagnifierOut) {
				targetRotation = stickRotation;
			}
			accel = Mathf.MoveTowards(accel, 150, Time.deltaTime*100);
		} else {
			accel = Mathf.MoveTowards(accel, 0, Time.deltaTime*200);
		}
	}
}
