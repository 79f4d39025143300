/*
 * A destructible skull that loses one life per collision with an object tagged "bullet" and spawns
 * a particle object at each contact point. At zero life it breaks into the explosionObjects
 * prefabs. Each piece is scaled, rotated and given velocity to match the skull, and is kept from
 * colliding with the skull's colliders. The skull then destroys itself.
 */
using UnityEngine;

public class Skull : MonoBehaviour {

    public Transform[] explosionObjects;

    public float initialForce;
    public float initialTorque;

	public int life;

	public GameObject particleObject;

	/// <summary>
	/// Guards Explode so repeated bullet hits after life reaches zero do not spawn pieces again.
	/// </summary>
	private bool exploded;

	// Use this for initialization
	void Start () {
	}
	
	public void KickForce(float force) {
	    // Force is applied only along world x.
	    rigidbody.AddForce(new Vector3(1,0,0)*force);
	}
	public void KickTorque(float torque) {
	    rigidbody.AddTorque(new Vector3(1,1,1)*torque);
	}
	void OnCollisionEnter(Collision collision) {
	    if (collision.collider.tag == "bullet") {
	        life--;
		// Explode runs before the particle loop, once; the loop below still uses the collision data.
		if (life <= 0 && !exploded) Explode();
	    
		// Destroy is deferred by Unity until the end of the frame, so this loop still runs after
		// Explode on the fatal hit.
		foreach (ContactPoint contact in collision.contacts) {
			Object.Instantiate(particleObject,
				contact.point,
				Quaternion.identity);
				Debug.DrawRay(contact.point, contact.normal, Color.white);
		}
		}
	}
	

	public void Explode() {
		exploded = true;
		var pos = transform.position;
		var vel = rigidbody.velocity;
		var skullColliders = GetComponentsInChildren(typeof(Collider));
		var scaleX = transform.localScale.x;
		var scaleY = transform.localScale.y;
		
		for (var i = 0; i < explosionObjects.Length; i++) {
			var piece = (Transform) Instantiate(explosionObjects[i],
				pos + explosionObjects[i].transform.position*scaleX,
				explosionObjects[i].transform.rotation);
			
			Vector3 pieceScale = piece.localScale;
			pieceScale.x *= scaleX;			
			pieceScale.y *= scaleY;
			piece.localScale = pieceScale;
		    // Turns each piece around the skull centre by the skull's z angle, so a tilted skull
		    // breaks apart along its own orientation.
		    piece.transform.RotateAround(pos, new Vector3(0, 0, 1), transform.eulerAngles.z);
			var velocityShare = Random.Range(.5f,.8f);
			// Each piece keeps 50–80% of the skull's velocity, so the fragments spread out instead
			// of moving together.
			piece.rigidbody.velocity = vel * velocityShare;
			
			var pieceColliders = piece.gameObject.GetComponentsInChildren(typeof(Collider));
			foreach (Collider skullCollider in skullColliders) {
				foreach (Collider pieceCollider in pieceColliders) {
					// Only piece–skull pairs are ignored; the pieces can still collide with each
					// other.
					Physics.IgnoreCollision(pieceCollider, skullCollider);
				}
			}
		}
		// Called last so the skull's position, velocity and colliders are still in use while the
		// pieces are built.
		Destroy(gameObject);
	}

}
