/*
 * Damages a tower when this projectile enters a trigger collider tagged towerTag, passing
 * currentDamage to the act3_tower_controller on the assigned tower. currentDamage starts at
 * numberDamage and becomes fireDamage after SetFireDamage. The two named crossbow bolt clones may
 * then stick to the tower, lose their children and this script, and get a timed destroy component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class act3_damage_tower : MonoBehaviour
{
	public string towerTag = "TOWER";
	public float numberDamage = 1;
	public float fireDamage = 3;
	public GameObject tower;
	private float currentDamage;
	public float arrowLifetime = 20f;
	public float stickChance = 0.5f;
	public virtual void Start()
	{
		currentDamage = numberDamage;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == towerTag)
		{
			((act3_tower_controller) tower.GetComponent(typeof(act3_tower_controller))).DamageTower(currentDamage);
			// Only these two clone names go on to the sticking and cleanup steps; any other object
			// deals its damage and stays as it is.
			if (gameObject.name == "prop_crossbowbolt_arrow01_phys(Clone)" || gameObject.name == "crowd_crossbow_bolt(Clone)")
			{
				if (UnityEngine.Random.Range(0, 1f) < stickChance)
				{
					gameObject.transform.parent = other.gameObject.transform;
					gameObject.rigidbody.inertiaTensor = Vector3.zero;
					gameObject.rigidbody.inertiaTensorRotation = Quaternion.identity;
					gameObject.rigidbody.isKinematic = true;
				}
				foreach (Transform chld in gameObject.transform)
				{
					UnityEngine.Object.Destroy(chld.gameObject);
				}
				// Removing this script keeps later trigger hits from this bolt from damaging the
				// tower again; Unity destroys it at frame end, so the component added next still
				// attaches.
				UnityEngine.Object.Destroy(this);
				DestroyOverTimeEffect timedDestroy = gameObject.AddComponent("DestroyOverTimeEffect") as DestroyOverTimeEffect;
				timedDestroy.destroytime = arrowLifetime;
			}
		}
	}
	
	public virtual void SetFireDamage()
	{
		Debug.Log(("set fire damage to " + fireDamage));
		currentDamage = fireDamage;
	}
	
	public virtual void Main()
	{
	}
	
}
