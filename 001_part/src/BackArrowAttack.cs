/*
 * Waits at least arrowLife seconds and then, once this player's distance is ahead of the other's,
 * fires the other player's arrow once and destroys itself.
 */
using UnityEngine;

public class BackArrowAttack : MonoBehaviour {
	public float arrowBorn;
	public float arrowLife = 3;
	public ScrollManager thisPlayerScroller;
	public ScrollManager otherPlayerScroller;
	public ArrowAttack otherPlayerBackAttack;
	// Use this for initialization
	void Start () {
		arrowBorn = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Both conditions are checked every frame, so the object stays alive for as long as this
		// player is not ahead.
		if (Time.time - arrowBorn > arrowLife
		&& thisPlayerScroller.totalDistance > otherPlayerScroller.totalDistance) {
			otherPlayerBackAttack.ActivateArrow();
			Destroy(this.gameObject);
		}		
	}
	
}
