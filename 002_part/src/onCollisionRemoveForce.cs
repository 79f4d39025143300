/*
 * On any collision, removes the rigidbody's ConstantForce component a tenth of a second later, if
 * one is attached.
 */
using UnityEngine;

[System.Serializable]
public class onCollisionRemoveForce : MonoBehaviour {

    public onCollisionRemoveForce () {
    }

    public void OnCollisionEnter (Collision collision)
    {
        if( rigidbody.constantForce )    {
            Destroy(transform.GetComponent(typeof(ConstantForce)), 0.1f);
        }
    }

    public void Main () {}
}
