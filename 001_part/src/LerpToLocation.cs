/*
 * Keeps this object's position equal to targetTrans's, copying it once at start and again every
 * frame.
 */
using UnityEngine;

public class LerpToLocation : MonoBehaviour {
    public GameObject targetTrans;
    void Update() {
		goToLocation();
	}
	
	// Use this for initialization
	void Start () {
        goToLocation();
	}

    public void goToLocation()
    {
        transform.position = targetTrans.transform.position;
    }
}
