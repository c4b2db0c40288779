/*
 * Animates the home-screen logo. Its two parts fade and scale in through SimplyTween, then a bird
 * flies in and loops random idle clips. Hide fades and scales the parts out and plays the bird's
 * fly-off. While the logo is shown, one horizontal touch drag feeds a smoothed time scroll into
 * the LightController. Start caches renderers, materials and scales, so it must run before Show or
 * Hide.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LogoController : MonoBehaviour {

    public Transform LogoTelvelix;
    public Transform LogoNature;

    public Animation birdAnimator;
    public Renderer birdRender;

    public AnimationClip birdFlyIn;
    public AnimationClip birdFlyOut;
    public AnimationClip birdIdle;
    public AnimationClip birdLookAround;
    public AnimationClip birdPick1;
    public AnimationClip birdPick2;

    private Material telvelixMat;
    private Material natureMat;
    private int _Alpha;

    public AnimationCurve FadeInCurve;
    public AnimationCurve FadeOutCurve;

    float telvelixOrgScale;
    float natureOrgScale;

    Renderer telvelixRend;
    Renderer natureRend;

    STTouch touch;
    Vector2 lastTouchPos;

    float timeScrollTarget;
    float timeScroll;

    void Start() {
        // The shader property ID is looked up once and reused by every alpha update.
        _Alpha = Shader.PropertyToID("_Alpha");
        telvelixRend = LogoTelvelix.renderer;
        telvelixMat = LogoTelvelix.renderer.material;
        natureRend = LogoNature.renderer;
        natureMat = LogoNature.renderer.material;
        telvelixOrgScale = LogoTelvelix.localScale.x;
        natureOrgScale = LogoNature.localScale.x;
        // Everything stays invisible until Show.
        telvelixRend.enabled = false;
        natureRend.enabled = false;
        birdRender.enabled = false;
    }

    public void Show() {
        telvelixRend.enabled = true;
        natureRend.enabled = true;
        SingleBehaviour<SimplyTween>.Instance.StartTween(FadeInTelvelix, 0.68f, FadeInCurve, 0f);
        SingleBehaviour<SimplyTween>.Instance.StartTween(FadeInNature, 0.68f, FadeInCurve, 0.54f);
        StartCoroutine(ShowBird());

        // Registers the touch handler that drives time scrolling; Hide removes it.
        SingleBehaviour<SimplyTouch>.Instance.AddTouchDelegate(onTouch, 0);
    }

    void onTouch(List<STTouch> touches) {
        // Tracks a single touch. When none is tracked, the first pressed touch is taken and its
        // position recorded, so the first delta in Update is zero. The touch is dropped when it is
        // released.
        if (touch == null) {
            touch = SimplyTouch.FilterTouch(touches, STTouchState.Press, false);
            if (touch != null) {
                lastTouchPos = touch.Position;
            }
        }
        else if (touch.State == STTouchState.Release) {
            touch = null;
        }
    }

    IEnumerator ShowBird() {
        yield return new WaitForSeconds(1.04f);
        birdRender.enabled = true;
        birdAnimator.Play(birdFlyIn.name);
        // The idle loop starts 0.12 s before the fly-in clip ends, the same length as its
        // crossfade.
        yield return new WaitForSeconds(birdFlyIn.length - 0.12f);
        StartCoroutine(BirdIdleLoop());
    }

    IEnumerator BirdIdleLoop() {
        int lastR = -1;
        int tryCount = 0;
        while(true) {
            // Picks one of four clips (0 to 3). A repeat of the last pick is rerolled, at most 11
            // times in a row with no yield between tries, and the twelfth roll is accepted even if
            // it repeats.
            int r = UnityEngine.Random.Range(0, 4);
            float l = 0;
            if (r == lastR && tryCount <= 10) {
                tryCount++;
                continue;
            }
            tryCount = 0;
            if (r == 0) {
                birdAnimator.CrossFade(birdIdle.name, 0.12f);
                // The idle pose holds for a random 0.2 to 1.5 s. Subtracting the 0.12 s crossfade
                // below gives a wait of 0.08 to 1.38 s.
                l = UnityEngine.Random.Range(0.2f, 1.5f);
                lastR = r;
            }
            else if (r == 1) {
                birdAnimator.CrossFade(birdLookAround.name, 0.12f);
                l = birdLookAround.length;
                lastR = r;
            }
            else if (r == 2) {
                birdAnimator.CrossFade(birdPick1.name, 0.12f);
                l = birdPick1.length;
                lastR = r;
            }
            else if (r == 3) {
                birdAnimator.CrossFade(birdPick2.name, 0.12f);
                l = birdPick2.length;
                lastR = r;
            }
            yield return new WaitForSeconds(l - 0.12f);
        }
    }

    bool FadeInTelvelix(float progress) {
        // Grows the logo from 0.06 under its original scale up to full size while alpha rises from
        // 0 to 1.
        float x = Mathf.Lerp(telvelixOrgScale - 0.06f, telvelixOrgScale, progress);
        LogoTelvelix.localScale = new Vector3(x,x,x);
        telvelixMat.SetFloat(_Alpha, progress);
        return true;
    }

    bool FadeInNature(float progress) {
        // The nature part shrinks from 0.01 above its original scale while it fades in.
        float x = Mathf.Lerp(natureOrgScale + 0.01f, natureOrgScale, progress);
        LogoNature.localScale = new Vector3(x,x,x);
        natureMat.SetFloat(_Alpha, progress);
        return true;
    }

    public void Hide() {
        SingleBehaviour<SimplyTouch>.Instance.RemoveTouchDelegate(onTouch);
        touch = null;
        // Renderers are turned on so the fade-out is visible even if Show never ran its tweens.
        telvelixRend.enabled = true;
        natureRend.enabled = true;
        SingleBehaviour<SimplyTween>.Instance.StartTween(FadeOutTelvelix, 0.42f, FadeOutCurve, 0f);
        SingleBehaviour<SimplyTween>.Instance.StartTween(FadeOutNature, 0.42f, FadeOutCurve, 0f);
        // Stops ShowBird and the idle loop before the fly-off starts, so no idle crossfade
        // overrides it.
        StopAllCoroutines();
        StartCoroutine(HideBird());
    }

    void Update() {
        if (touch != null) {
            // Example: the finger moves 20 px right, so a.x is -20 and the target drops by 2. With
            // timeScroll at 0 and deltaTime 0.016, the lerp factor is 0.032, timeScroll becomes
            // -0.064 and ScrollTime receives +0.064. This keeps running with no touch until
            // timeScroll reaches the target.
            Vector2 a = lastTouchPos - touch.Position;
            lastTouchPos = touch.Position;
            timeScrollTarget += a.x*0.1f;
        }
        float lastTimeScroll = timeScroll;
        timeScroll = Mathf.Lerp(timeScroll, timeScrollTarget, 2f*Time.deltaTime);
        SingleBehaviour<LightController>.Instance.ScrollTime(lastTimeScroll - timeScroll);
    }

    IEnumerator HideBird() {
        birdAnimator.CrossFade(birdFlyOut.name, 0.12f);
        yield return new WaitForSeconds(birdFlyOut.length);
        birdRender.enabled = false;
    }

    bool FadeOutTelvelix(float progress) {
        float x = Mathf.Lerp(telvelixOrgScale, telvelixOrgScale + 0.06f, progress);
        LogoTelvelix.localScale = new Vector3(x,x,x);
        telvelixMat.SetFloat(_Alpha, 1 - progress);
        // The renderer turns off only when the tween reports progress of exactly 1.
        if(progress == 1f) {
            telvelixRend.enabled = false;
        }
        return true;
    }

    bool FadeOutNature(float progress) {
        float x = Mathf.Lerp(natureOrgScale, natureOrgScale + 0.01f, progress);
        LogoNature.localScale = new Vector3(x,x,x);
        natureMat.SetFloat(_Alpha, 1 - progress);
        if(progress == 1f) {
            natureRend.enabled = false;
        }
        return true;
    }
}
