using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pickAxeTrigger : MonoBehaviour
{
	private GameObject Wizard;
	public pickAxeTrigger()
	{
	}
	
	public virtual void Start()
	{
		Wizard = GameObject.Find("WIZARD");
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// The collider's attached rigidbody is used, so hits on child colliders reach the root
		// object; colliders without a rigidbody are ignored.
		if (other.attachedRigidbody == null) return;
		GameObject hit = other.attachedRigidbody.gameObject;
		var hitdestroy = hit.GetComponent(typeof(destroyed)) as destroyed;
		// Only objects carrying destroyed are removed, and that also updates the wizard's counter.
		if (hitdestroy != null) hitdestroy.Kill();
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
	}
	
	public virtual void Main()
	{
	}
	
}
