/*
 * Turns its object about the z axis by -0.2 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class MoonTimer : MonoBehaviour {

    public void Start () {
    }

    public void FixedUpdate () {
        transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * -0.2f);
    }

    public void Main () {}
}
