/*
 * Drives one player's scrolling. Speed rises through increaseSpeed and falls by drag. Distance
 * builds up from speed. Asteroids are spawned with their movement handed to AsteroidBehavior and
 * destroyed past a boundary. Arrow volleys fire by speed threshold, and the distance display is
 * refreshed on a timer. FixedUpdate does all of this in order, so the speed that is pushed to
 * asteroids, arrows and the display is the value after drag.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ScrollManager : MonoBehaviour {

    public Transform spawnRight;
    public Transform destroyLeft;
    /// <summary>
    /// Read by the arrow attack scripts to decide which player is ahead.
    /// </summary>
    public float totalDistance = 0;

    public float scrollSpeedBoost = 25;
    public float scrollDrag = 1.5f;

    public float currentSpeed;

    public GameObject[] asteroidTypes;

    private KeyboardControl kb;
    private float arrowSpawnCounter = 0;

	void Start () {

        // The display controller is resolved once; distanceWordControllerGO must have a
        // DistanceCounterController or the timed update fails.
        distanceController = (DistanceCounterController)distanceWordControllerGO.GetComponent(typeof(DistanceCounterController));
        
        lastArrowSpawn = 0;
	}

	public void increaseSpeed (float numBars) {
	    Debug.Log ("increase speed from " + currentSpeed);
	    // The gain grows faster than the bar count: 4 bars with the default boost gives 4^1.5·25 =
	    // 200.
	    currentSpeed += Mathf.Pow(numBars,1.5f) * scrollSpeedBoost;
	    // Resetting the arrow timer here delays the next volley after each boost.
	    lastArrowSpawn = Time.time;
	    Debug.Log (" to " + currentSpeed);
	}
	
	public float getSpawnChance() {
	    // Per-attempt spawn probability: with a fixed step of 0.02, speed 0 gives 0.14 and speed
	    // 35 gives 0.28.
	    return Time.fixedDeltaTime * 7 * (currentSpeed+35) / 35f;
	}
	
	void FixedUpdate () { //going right.
	    // Up to three asteroids per step; the first failed roll ends the loop, so each extra spawn
	    // is less likely.
	    for (int i = 0; i < 3; i++) {
	        if(Random.value < getSpawnChance()) {
                createAsteroid();
            } else {
                break;
            }
        }
	    
	    UnityScript.Lang.Array removeAsteroids = new UnityScript.Lang.Array();
        // Matches are collected first and removed afterwards, because removing from asteroidList
        // while iterating over it would break the loop.
        foreach (GameObject a in asteroidList) { 
            if (a.transform.position.x > destroyLeft.position.x) {
                removeAsteroids.Add(a);
            }
            
        }
        foreach (GameObject a in removeAsteroids) { 
            asteroidList.Remove(a);
            Destroy(a);
        }
        
        currentSpeed -= scrollDrag * Time.fixedDeltaTime;
        if (currentSpeed < 0) currentSpeed = 0;
        
        // There is a base speed of 3, so distance grows even when stopped: at speed 0 and a step
        // of 0.02 that is 0.006 per step.
        totalDistance += (3 + currentSpeed) * Time.fixedDeltaTime * 0.1f;
        
        foreach (GameObject a in asteroidList) {
            ((AsteroidBehavior) a.GetComponent(typeof(AsteroidBehavior))).currentSpeed = currentSpeed;
        }
        
        //Count arrow spawns
        int firearrownumber = 0; // 0 = no arrow fired

        // The last index whose speed and frequency tests pass wins, so the highest tier fires only
        // if arrowsSpawnAtSpeeds is in ascending order. The three arrays are indexed together and
        // must be at least as long as arrowsSpawnAtSpeeds.
        for (int i = 0; i < arrowsSpawnAtSpeeds.Length; i++) {  // only fire the highest
            if (currentSpeed > arrowsSpawnAtSpeeds[i]) {        // and only if it passes frequency test
                if (lastArrowSpawn + arrowsSpawnFrequency[i] < Time.time) {
                    firearrownumber = numberArrowSpawns[i];
                }
            }
        }
        if (firearrownumber != 0) {        
            Debug.Log ("fire " + firearrownumber + " arrows");
            if (arrowSpawner) ((KillerArrows) arrowSpawner.GetComponent("KillerArrows")).FireArrows(firearrownumber);
            // Resetting the timer here also makes every tier's frequency test measure from this
            // volley.
            lastArrowSpawn = Time.time;
        }
        
        // update gui with distance
        if (Time.time - lastDistanceUpdate > secondsBetweenUpdates)
        {
            // getSpeed includes a fresh random base, so the speed sent to the display changes from
            // call to call even at a steady currentSpeed.
            distanceController.SetDistance(totalDistance,getSpeed());
            lastDistanceUpdate = Time.time;
        }
	}

	public float getSpeed() {
	    return getBaseSpeed() + currentSpeed;
	}
	public float getBaseSpeed() {
	    // Random on each call, between 10 and 25.
	    return 10 + Random.value * 15;
	}

	public void createAsteroid () {
	    GameObject newAsteroid = (GameObject)Instantiate(asteroidTypes[Random.Range(0,asteroidTypes.Length)]);
		// Placed at a random point within ±75 on x and ±95 on y around spawnRight.
		newAsteroid.transform.position = spawnRight.transform.position + new Vector3(Random.Range(-75f,75f),Random.Range(-95f,95f),0);

        newAsteroid.rigidbody.useGravity = false;

        // All colliders are removed, so spawned asteroids never collide with anything.
        foreach (Collider obj in newAsteroid.GetComponentsInChildren(typeof(Collider)))
            Destroy(obj);
        
        newAsteroid.AddComponent(typeof(AsteroidBehavior));
        ((AsteroidBehavior) newAsteroid.GetComponent(typeof(AsteroidBehavior))).baseSpeed = getBaseSpeed();
        ((AsteroidBehavior) newAsteroid.GetComponent(typeof(AsteroidBehavior))).currentSpeed = currentSpeed;
        newAsteroid.rigidbody.angularVelocity = new Vector3(0, 0, Random.Range(-3f, 3f));
        newAsteroid.transform.localScale = newAsteroid.transform.localScale * 0.5f;

        asteroidList.Add(newAsteroid);
	}

    public GameObject distanceWordControllerGO;
    public float secondsBetweenUpdates = 1;
    private DistanceCounterController distanceController;
    private float lastDistanceUpdate;
    
    UnityScript.Lang.Array asteroidList = new UnityScript.Lang.Array();
    
    // arrow spawner settings
    public float[] arrowsSpawnAtSpeeds;
    public float[] arrowsSpawnFrequency;
    public int[] numberArrowSpawns;
    
    private float lastArrowSpawn;
    public GameObject arrowSpawner;
}
