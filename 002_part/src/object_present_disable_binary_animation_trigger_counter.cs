/*
 * While no object is present, resets the counter every frame, so hits count only while one is
 * present.
 */
using UnityEngine;

[System.Serializable]
public class object_present_disable_binary_animation_trigger_counter : MonoBehaviour {

    public binary_animation_trigger_counter bintrig;

    public void object_is_not_present_func () {
        bintrig.setTriggerCount();
    }

    public void object_is_present_func () {
    }

    public void Main () {}
}
