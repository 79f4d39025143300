using UnityEngine;

[System.Serializable]
public class object_present_script : MonoBehaviour {

    public GameObject targetObject;
    public GameObject connectedObject;

    /// <summary>
    /// Sends one of the two messages every frame, not only when presence changes.
    /// </summary>
    public void Update () {
        if(targetObject && connectedObject) {
            targetObject.SendMessage("object_is_present_func");
        }
        else if(targetObject) {
            targetObject.SendMessage("object_is_not_present_func");
        }
    }

    public void OnTriggerEnter (Collider other) {
        // Keeps the rigidbody's object rather than the collider's, so several colliders on one
        // body count as one object. Colliders without a rigidbody are ignored.
        if(other.attachedRigidbody) connectedObject = other.attachedRigidbody.gameObject;
    }

    public void OnTriggerStay (Collider other) {
        if(other.attachedRigidbody) connectedObject = other.attachedRigidbody.gameObject;
    }

    /// <summary>
    /// Any exit clears it, even if another collider is still inside. OnTriggerStay sets it again on
    /// the next physics step.
    /// </summary>
    public void OnTriggerExit () {
        connectedObject = null;
    }

    public GameObject getConnectedObject () {
        return connectedObject;
    }

    public void removeConnectedObject () {
        connectedObject = null;
    }

	public void Main () {}
}
