/*
 * Counts binary_animation_trigger_func messages. After a random number of them it picks a new
 * target and sends binary_animation_trigger_counter_func to triggerObject, which defaults to this
 * object.
 */
using UnityEngine;

[System.Serializable]
public class binary_animation_trigger_counter : MonoBehaviour {

    public GameObject triggerObject;
    public int minHits;
    public int maxHits;
    private int counter;
    private int triggerCount;
    public void Start () {
        if(!triggerObject) triggerObject = gameObject;
        setTriggerCount();
    }

    public void setTriggerCount () {
        // The integer max is exclusive, so minHits 2 and maxHits 4 give 2, 3 or 4.
        triggerCount = Random.Range(minHits, maxHits+1);
        counter = 0;
    }

    public void binary_animation_trigger_func () {
        counter++;
        if(counter == triggerCount) {
            setTriggerCount();
            triggerObject.SendMessage("binary_animation_trigger_counter_func");
        }
    }

    public void Main () {}
}
