/*
 * Holds an actor on the first frame of a wake clip from Awake, then after secondsToWakeUp plays
 * that clip and brings back its animationControl and binary_animation behaviour. PutToSleep saves
 * and clears the random-animation flag and marks the binary animation not alive. Update restores
 * them once the delay passes. DelayedUp then waits out the clip before moving the binary animation
 * up, or calling setUp then down when reverseStartAnimation is set. Calling PutToSleep again
 * repeats the cycle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class WakeUpFromDeath : MonoBehaviour {

    public float secondsToWakeUp = 4;
    public string wakeAnimationName = "wake up lower";
    public bool reverseStartAnimation;
    private float startTime;
    private bool awakened;
    private bool originalUseRandomAnimation;

    public void Awake () {
        PutToSleep();
    }

    public void Update () {
        if(!awakened) {
            if(Time.time > (startTime + secondsToWakeUp)) {
                animation.Play(wakeAnimationName, PlayMode.StopAll);
                animationControl a = this.GetComponent("animationControl") as animationControl;
                if(a) a.useRandomAnimation = originalUseRandomAnimation;

                binary_animation binAnimation = this.GetComponent("binary_animation") as binary_animation;
                if(binAnimation && binAnimation.enabled) {
                    binAnimation.alive = true;
                    binAnimation.needToSetAnimation = false;
                    StartCoroutine(DelayedUp(
                       animation[wakeAnimationName].length));
                }
                // Makes the wake-up run only once per PutToSleep.
                awakened = true;
            }
        }
    }

    public IEnumerator DelayedUp (float seconds) {
        yield return new WaitForSeconds (seconds);

        binary_animation binAnimation = this.GetComponent("binary_animation") as binary_animation;
        if(reverseStartAnimation) {
            binAnimation.setUp();
            binAnimation.down();
        }
        else
            binAnimation.up();
    }

    public void PutToSleep() {
        awakened = false;
        startTime = Time.time;

        // Disable random animations
        animationControl a = this.GetComponent("animationControl") as animationControl;
        if(a) {
            originalUseRandomAnimation = a.useRandomAnimation;
            a.useRandomAnimation = false;
        }
        else
            Debug.Log("no animationControl present");

        // Disable binary animations
        binary_animation binAnimation = this.GetComponent("binary_animation") as binary_animation;
        if(binAnimation) binAnimation.alive = false;

        // Enabling the state at time 0 with full weight and sampling poses the model on the clip's
        // first frame; disabling it afterwards keeps the clip from playing on its own.
        AnimationState state = animation[wakeAnimationName];
        state.time = 0.0f;
        state.enabled = true;
        state.weight = 1.0f;
        state.wrapMode = WrapMode.Once;
        animation.Sample();
        state.enabled = false;
    }

    public void Main () {}
}
