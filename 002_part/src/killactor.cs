/*
 * Records the starting height of a rigidbody object and finds the WIZARD object. DelayedKill
 * destroys the object after a delay and reports the removal with MagicSpells.ObjectCounter(-1).
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class KillActor : MonoBehaviour {
    public float minKillVelocity = 3;
    public string killTag = "Player";
    public AudioClip StrikeHeartSound;
    public AudioClip WhiffSound;
    public Transform teleportLoc;
    public bool playWhiffOk;
    public System.Object initY;

    private GameObject Wizard;

    public void  Start (){
        if (GetComponent("Rigidbody")) {
            Wizard = GameObject.Find("WIZARD");
            if (!GetComponent("AudioSource")) {
                gameObject.AddComponent(typeof(AudioSource));
            }
            initY = transform.position.y;
        }
    }

    public IEnumerator  DelayedKill ( float seconds   ){
        yield return new WaitForSeconds (seconds);
        // Destroy takes effect at the end of the frame, so the counter call below still runs.
        Destroy(gameObject);
        Wizard.GetComponent<MagicSpells>().ObjectCounter(-1);
    }

    public void  Main (){}
}
