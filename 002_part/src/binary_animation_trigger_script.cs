/*
 * Polls a sibling binary_animation each frame; when its up or down trigger check passes, chosen by
 * triggerOnUp, it plays the optional triggerSound and sends binary_animation_trigger_func to
 * triggerObject.
 */
using UnityEngine;

[System.Serializable]
public class binary_animation_trigger_script : MonoBehaviour {

    public GameObject triggerObject;
    public AudioClip triggerSound;
    private binary_animation binanim;
    private AudioSource aud;
    public bool triggerOnUp;
    public void Start () {
        binanim = GetComponent(typeof(binary_animation)) as binary_animation;
        if(triggerSound) {
            // Created only when a clip is assigned, so a null aud later means there is no sound.
            aud = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
            aud.clip = triggerSound;
            aud.playOnAwake = false;
        }
    }

    public void Update () {
        if(triggerOnUp) {
            if(binanim.isTriggerUp()) {
                if(aud) aud.Play();
                if(triggerObject) triggerObject.SendMessage("binary_animation_trigger_func");
            }
        }
        else {
            if(binanim.isTriggerDown()) {
                if(aud) aud.Play();
                if(triggerObject) triggerObject.SendMessage("binary_animation_trigger_func");
            }
        }
    }

    public void Main () {}
}
