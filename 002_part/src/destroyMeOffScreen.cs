/*
 * Destroys its object at once below ifLowerThenThisDestory. Above y 35 or below y -30, it is
 * destroyed once killDuration frames have passed since Start.
 */
using UnityEngine;

[System.Serializable]
public class destroyMeOffScreen : MonoBehaviour {

    public int ifLowerThenThisDestory = -50;
    public int killDuration = 200;
    private GameObject Wizard;
    private int timeStamp;
    private int towerHeight;

	// Use this for initialization

	public void Start () {
		Wizard = GameObject.Find("WIZARD");
		timeStamp = Time.frameCount;
		towerHeight = 35;    
    }

	// Update is called once per frame

	public void FixedUpdate () {
        // With the defaults, an object at y 40 survives its first 200 frames and is destroyed on
        // the first fixed step after that.
        if (transform.position.y > towerHeight || transform.position.y < -30)
         { if (Time.frameCount - timeStamp < killDuration) { }
		else
        { Destroy(gameObject); }
        }
        if (transform.position.y < ifLowerThenThisDestory) { Destroy(gameObject); }
    }

    public void SetLowerLimit (int val) {
        ifLowerThenThisDestory = val;
    }

    public void SetKillDuration (int val) {
		killDuration = val;
    }

    public void Main () {}
}
