/*
 * Central GUI singleton that creates the toolbar, button and logo objects it needs and shows or
 * hides them as the game moves between the home screen, the overview and the zoom view. Prefabs
 * are instantiated on first use and the instances are kept for later calls. The overview and
 * home-screen Show methods add handlers to button events and their Hide counterparts remove them,
 * so each Show should be followed by its Hide before it is called again. Home and play presses are
 * passed on to the camera controller, the tool controller and the audio player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuiController : SingleBehaviour<GuiController> {
	public GameObject OverWorldToolBarPrefab;
	public GameObject ZoomInToolBarPrefab;
	public GameObject TreeBarPrefab;
	public GameObject CloseButtonPrefab;
	public GameObject BackButtonPrefab;
	public GameObject CameraButtonPrefab;
	public GameObject HomeButtonPrefab;
	public Camera GuiCamera;
	public MagnifyingGlass magnifyingGlass;
    
    [HideInInspector]
	public ZoomToolButton ZoomToolButton;
    
	private ToolBar overViewToolBar;
	private ToolBar zoomInToolBar;
	private TreeBar treeBar;
	private BackButton backButton;
	private HomeButton homeButton;
    private CameraRotation cameraRotation;
	[HideInInspector]
	public CameraButton cameraButton;
    [HideInInspector]
    public bool PreviewPhotoIsShowing = false;
	private bool started;
    private ToolBar currentToolBar;
    public PlayButton playButton;
    public LogoController Logo;

    public AnimationCurve buttonIntroCurve;
    public AnimationCurve buttonOutroCurve;
    public float buttonIntroDuration;
    public float buttonOutroDuration;

    public AnimationCurve buttonsAppearanceCurve;
    public AnimationCurve buttonsDisappearanceCurve;
    public float buttonsAppearanceDuration;
    public float buttonsDisappearanceDuration;

    bool homeScreen;

    /// <summary>
    /// The started guard lets the Show methods call Start themselves, so cameraRotation is set even
    /// if they run before Unity calls Start; later calls return at once.
    /// </summary>
    void Start() {
		if (started) {
			return;
        }
        cameraRotation = SingleBehaviour<CameraRotation>.Instance;
		started = true;
	}

    public void ShowOverViewToolBar() {
        // Makes sure cameraRotation is assigned before Enable is called on it below.
        Start();
        // The toolbar is created on the first call only; later calls just show the existing
        // instance.
        if (overViewToolBar == null) {
            overViewToolBar = ((GameObject)Instantiate(OverWorldToolBarPrefab)).GetComponent<ToolBar>();
            overViewToolBar.gameObject.name = "OverWorldToolBar";
        }
        overViewToolBar.Show();

        if (homeButton == null) {
            homeButton = ((GameObject)Instantiate(HomeButtonPrefab)).GetComponent<HomeButton>();
            homeButton.gameObject.name = "HomeButton";
        }
        homeButton.Show();
        cameraRotation.Enable();
        // Each call adds these handlers again. Without a HideOverViewToolBar call in between, one
        // press would run DoHomeButton once for each subscription.
        homeButton.TouchButton.OnSTColliderButtonRelease += OnHomeButton;
        homeButton.OnDoBack += DoHomeButton;
    }

    public void ShowTreeBar() {
        if (treeBar == null) {
            treeBar = ((GameObject)Instantiate(TreeBarPrefab)).GetComponent<TreeBar>();
            treeBar.gameObject.name = "TreeBar";
        }
        currentToolBar = treeBar;
        currentToolBar.Show();
    }

    public void ToggleTreeBar() {
        // If the tree bar is not the current toolbar, including when none is current, it is shown;
        // otherwise it is hidden.
        if (currentToolBar == null || currentToolBar != treeBar) {
            ShowTreeBar();
        } else {
            HideTreeBar();
        }
    }

    public void HideOverViewToolBar() {
        // Requires ShowOverViewToolBar to have run, because overViewToolBar and homeButton are
        // used here without a null check.
        overViewToolBar.Hide();
        homeButton.Hide();
        homeButton.TouchButton.OnSTColliderButtonRelease -= OnHomeButton;
        homeButton.OnDoBack -= DoHomeButton;
        cameraRotation.Disable();
        // The tree bar may never have been created, so it is checked for null before hiding, and
        // the current toolbar is cleared either way.
        if (treeBar != null) {
            treeBar.Hide();
        }
        currentToolBar = null;
    }

    public void HideTreeBar() {
        if (treeBar != null) {
            treeBar.Hide();
        }
        currentToolBar = null;
    }

    public void ShowZoomViewGUI() {
		// The back button, the zoom toolbar and the camera button are each created once and
		// reused. This view subscribes to no button events.
		if (backButton == null) {
			backButton = ((GameObject)Instantiate(BackButtonPrefab)).GetComponent<BackButton>();
		}
		backButton.Show();
		if (zoomInToolBar == null) {
			zoomInToolBar = ((GameObject)Instantiate(ZoomInToolBarPrefab)).GetComponent<ToolBar>();
		}
        if (cameraButton == null) {
            cameraButton = ((GameObject)Instantiate(CameraButtonPrefab)).GetComponent<CameraButton>();
        }
        cameraButton.Show();
        zoomInToolBar.Show();
        cameraRotation.Enable();
	}

    public void EnablePhotoPreview() {
        SingleBehaviour<PhotoPreview>.Instance.EnableBackground();
    }

    public void ShowPhotoPreview() {
        PreviewPhotoIsShowing = true;
        // The zoom-view camera stays locked while the preview is showing; HidePhotoPreview unlocks
        // it.
        SingleBehaviour<ZoomViewCameraController>.Instance.Lock();
        SingleBehaviour<PhotoPreview>.Instance.Show();
    }

    public void HidePhotoPreview() {
        PreviewPhotoIsShowing = false;
        SingleBehaviour<ZoomViewCameraController>.Instance.Unlock();
        SingleBehaviour<PhotoPreview>.Instance.Hide();
    }

    public void CloseCurrentToolBar() {
        // Requires a current toolbar; currentToolBar is null after any Hide method or an earlier
        // close.
        currentToolBar.Hide();
        currentToolBar = null;
    }

    public void HideZoomViewGUI() {
		backButton.Hide();
        cameraButton.Hide();
		zoomInToolBar.Hide();
        cameraRotation.Disable();
        // Always runs HidePhotoPreview, which unlocks the camera and clears the flag even when no
        // preview was showing.
        HidePhotoPreview();
    }

    public void ShowHomeScreen() {
        homeScreen = true;

        playButton.Show();
        playButton.TouchButton.OnSTColliderButtonRelease += OnPlayButton;
        // The back action on the play button quits the application until HideHomeScreen removes
        // it.
        playButton.OnDoBack += Application.Quit;
        Logo.Show();

        StartCoroutine(ShowTelvelixNewsCO());
    }

    IEnumerator ShowTelvelixNewsCO() {
        // The news GUI appears 1.4 s after the home screen is shown.
        yield return new WaitForSeconds(1.4f);
        TelvelixGrowTool.Facade.ShowGUI(true, false);
    }

    internal void HideHomeScreen() {
        homeScreen = false;
        // Cancels the pending news coroutine, so hiding within 1.4 s keeps the news GUI from
        // appearing afterwards. Every other coroutine on this object stops too.
        StopAllCoroutines();

        playButton.Hide();
        playButton.TouchButton.OnSTColliderButtonRelease -= OnPlayButton;
        playButton.OnDoBack -= Application.Quit;
        Logo.Hide();

        TelvelixGrowTool.Facade.HideGUI(true);
    }

    private void OnPlayButton(STColliderButton button, STTouch touch = null) {
        // Play presses are ignored while the parental lock is visible.
        if (ParentalLock.visible) return;

        SingleBehaviour<CameraController>.Instance.SwitchToOverviewFromHome();
        SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.PressPlayButton);
    }

    private void OnHomeButton(STColliderButton button, STTouch touch = null) {
        DoHomeButton();
    }

    private void DoHomeButton() {
        // The selected tool is cleared before the camera returns home. A touch release and the
        // back action both lead here.
        SingleBehaviour<ToolController>.Instance.SelectTool(null, true);
        SingleBehaviour<CameraController>.Instance.SwitchToHomeFromOverview();
        SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.PressHomeButton);
    }

    internal void EnableOverViewToolBar() {
        // Requires homeButton to exist, so it depends on ShowOverViewToolBar having run first.
        homeButton.Enable();
    }
}
