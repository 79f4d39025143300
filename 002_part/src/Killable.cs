/*
 * Drives an actor through kill, death and wake-up using Unity animations and time checks.
 * KillActor plays a random death clip and sets isDying. Update turns isDying into isDead once that
 * clip's length has passed, and hands the heart to the wizard's CollectHeart. After timeSpentDead
 * more seconds, Update crossfades to the wake clip. Two coroutines then wait out the wake clip and
 * restore the animationControl and binary_animation settings that KillActor changed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Killable : MonoBehaviour {

    public GameObject actorGO;
    public GameObject wizardGO;
    public GameObject hatGO;
    public GameObject heartPrefab;
    public bool killable = true;
    private Vector3 deathActorPosition;
    private Vector3 originalActorPosition;
    private Animation actorAnimation;

    public bool isDead;
    public bool isDying;
    private string randomDeathName;

    public float timeToDeathPosition = 2f;
    private float timeSpentDead = 7f;
    public float timeOfDeath;
    public float deathLength;

    public string wakeUpName = "wake up lower";
    private bool originalUseRandomAnimation;

    public void Start() {
        if (killable) {
            originalActorPosition = actorGO.transform.position;
            // Four units below the starting position; computed only when killable is set.
            deathActorPosition = new Vector3(actorGO.transform.position.x,
                                             actorGO.transform.position.y - 4,
                                             actorGO.transform.position.z);
            actorAnimation = actorGO.GetComponent("Animation") as Animation;
            wizardGO = GameObject.Find("WIZARD");
        }
    }

    public void Update() {
        if (isDying) {
            // deathLength and timeOfDeath come from KillActor, so this fires once the death clip
            // has played through, e.g. a 1.5 s clip started at 10 s ends after 11.5 s.
            if ((Time.time - timeOfDeath) > deathLength) {
                isDead = true;
                isDying = false;
                // Restarted so the dead period is counted from the end of the death clip, not from
                // the kill.
                timeOfDeath = Time.time;
                CollectHeart chscript = wizardGO.GetComponent("CollectHeart") as CollectHeart;
                chscript.TakeHeart(transform, heartPrefab);
            }
        } else if (isDead) {
            if (Time.time > (timeOfDeath + timeSpentDead)) {
				Animation wakeUpAnim = actorGO.GetComponent("Animation") as Animation;
                wakeUpAnim.CrossFade(wakeUpName, 0.5f, PlayMode.StopAll);
                wakeUpAnim[wakeUpName].wrapMode = WrapMode.Once;

                // isDead is cleared at once, so during the wake clip both flags are false and
                // KillActor can run again before these coroutines finish.
                StartCoroutine(DelayedSetRandomAnimation(wakeUpAnim[wakeUpName].length));
                StartCoroutine(DelayedSetBinaryAnimation(wakeUpAnim[wakeUpName].length));
                isDead = false;
            }
        }
    }

    public IEnumerator DelayedSetBinaryAnimation (float seconds) {
        yield return new WaitForSeconds (seconds);

        binary_animation binAnimation = actorGO.GetComponent("binary_animation") as binary_animation;
        binAnimation.alive = true;
        binAnimation.down();
        binAnimation.up();
    }

    public IEnumerator DelayedSetRandomAnimation (float seconds) {
        yield return new WaitForSeconds (seconds);

        animationControl animCon = actorGO.GetComponent("animationControl") as animationControl;
        animCon.useRandomAnimation = originalUseRandomAnimation;
    }

    public void KillActor () {
        // Repeat kills are ignored while the actor is dying or dead.
        if (actorGO && killable && !isDying && !isDead) {
            animationControl animCon = actorGO.GetComponent("animationControl") as animationControl;
            // Saved so DelayedSetRandomAnimation can put it back after waking.
            originalUseRandomAnimation = animCon.useRandomAnimation;
            animCon.useRandomAnimation = false;
            binary_animation binAnimation = actorGO.GetComponent("binary_animation") as binary_animation;
            binAnimation.alive = false;

            Animation a = actorGO.GetComponent("Animation") as Animation;
            // The integer overload excludes the upper bound, so the clip is death01 or death02.
            int random = Random.Range(1,3);
            randomDeathName = "death0" + random;

            if (a != null)
                a.CrossFade(randomDeathName, 1f, PlayMode.StopAll);
            else
                a.Play(randomDeathName);

            a[randomDeathName].wrapMode = WrapMode.Once;
            isDying = true;
            isDead = false;
            deathLength = a[randomDeathName].length;
            timeOfDeath = Time.time;
        }
    }

	public void Main() {}
}
