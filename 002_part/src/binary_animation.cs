using UnityEngine;

/// <summary>
/// An actor's two-state animation. Each switch between up and down is an edge that
/// isTriggerUp/isTriggerDown report for one frame to the scripts that read them.
/// </summary>
[System.Serializable]
public class binary_animation : MonoBehaviour {

    public string upAnimationName = "up";
    public string downAnimationName = "down";
    public bool alive = true;
    public bool needToSetAnimation;
    private bool isUp;
    private bool recordedUp;
    private bool recordedDown;
    private bool triggerUp;
    private bool triggerDown;

    public void Update () {
        // Edges recorded since the last Update are published until the next one, so every reader
        // sees each edge in exactly one of its frames, whatever the update order.
        triggerUp = recordedUp;
        triggerDown = recordedDown;
        recordedUp = false;
        recordedDown = false;
        if(alive && needToSetAnimation) {
            PlayStateAnimation();
            needToSetAnimation = false;
        }
    }

    public void up () {
        if(isUp) return;
        isUp = true;
        recordedUp = true;
        SetAnimation();
    }

    public void down () {
        if(!isUp) return;
        isUp = false;
        recordedDown = true;
        SetAnimation();
    }

    /// <summary>
    /// Puts it in the up state with no clip and no edge.
    /// </summary>
    public void setUp () {
        isUp = true;
    }

    public bool isTriggerUp () {
        return triggerUp;
    }

    public bool isTriggerDown () {
        return triggerDown;
    }

    private void SetAnimation () {
        // While not alive the switch is kept and its clip waits for Update.
        if(alive) PlayStateAnimation();
        else needToSetAnimation = true;
    }

    private void PlayStateAnimation () {
        animation.Play(isUp ? upAnimationName : downAnimationName);
    }

    public void Main () {}
}
