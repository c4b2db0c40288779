/*
 * Callbacks that play the logo bird's sound effects through the audio hub. OnPick also emits one
 * particle from the pick effect.
 */
using UnityEngine;

public class LogoBirdSoundController : MonoBehaviour {

    public ParticleSystem PickEffect;

    public void OnPick() {
        PickEffect.Emit(1);
        SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.LogoBirdPick);
    }

    public void OnFlyOff() {
        SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.LogoBirdFlyOff);
    }

    public void OnFlyIn() {
        SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.LogoBirdFlyIn);
    }
}
