using UnityEngine;

public class FrontArrowAttack : MonoBehaviour {
	public float arrowBorn;
	public float arrowLife = 3;
	public ScrollManager thisPlayerScroller;
	public ScrollManager otherPlayerScroller;
	public ArrowAttack otherPlayerFrontAttack;
	// Use this for initialization
	void Start () {
		arrowBorn = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Mirror of the back attack: fires only while this player trails the other after arrowLife
		// seconds.
		if (Time.time - arrowBorn > arrowLife
		&& thisPlayerScroller.totalDistance < otherPlayerScroller.totalDistance) {
			otherPlayerFrontAttack.ActivateArrow();
			Destroy(this.gameObject);
		}		
	}
	
}
