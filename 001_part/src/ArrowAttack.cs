/*
 * Spawns one physics-driven arrow each time ActivateArrow is called. The arrow prefab is picked at
 * random from arrows and given a random tilt, size and forward push. The method then puts the
 * whole arrow on layer 8 so other code can pick it out by layer.
 */
using UnityEngine;

public class ArrowAttack : MonoBehaviour {
	/// <summary>
	/// Prefabs to choose from; must hold at least one entry, or the index pick fails.
	/// </summary>
	public GameObject[] arrows;
	public float angle = 150;
	
	private GameObject lastMagicalObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ActivateArrow() {
		SpawnArrow();
	}	
	
	public void SpawnArrow() {
		Vector3 pos = this.transform.position;
		Vector3 downOffset = new Vector3(0,0,0);
		Vector3 dirOffset = new Vector3(0,0,0.1f);
		// The int overload excludes the upper bound, so this gives 100–124; with angle 150 the z
		// rotation is 250–274 degrees.
		int randAngle = Random.Range(100,125);
		Quaternion initAngle = Quaternion.Euler(0,0,randAngle+angle);
		lastMagicalObject = (GameObject) Instantiate(arrows[Random.Range(0,arrows.Length)],
			pos + downOffset + dirOffset, initAngle);
		float scale = Random.Range (.9f,1.2f);
		lastMagicalObject.transform.localScale = new Vector3(10*scale,10*scale,10);
		
		lastMagicalObject.rigidbody.isKinematic = false;
		lastMagicalObject.rigidbody.useGravity = true;
		lastMagicalObject.gameObject.AddComponent("ConstantForce");
		// Pushes along the arrow's own rotated up axis with 80–109 units of force, so the arrow
		// flies the way it points.
		lastMagicalObject.constantForce.force = lastMagicalObject.transform.rotation * Vector3.up * Random.Range(80,110);
		lastMagicalObject.AddComponent("destroyMeOffScreen");
		lastMagicalObject.AddComponent("onCollisionRemoveForce");
		
		lastMagicalObject.layer = 8;
		// Only children and grandchildren are moved to layer 8; anything nested deeper keeps its
		// layer.
		foreach (Transform child in lastMagicalObject.transform) {
			child.gameObject.layer = 8;
			
			foreach (Transform childchild in child) {
				childchild.gameObject.layer = 8;
			}
		}
	}
}
