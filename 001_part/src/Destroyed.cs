/*
 * Kill destroys this game object and lowers the MagicSpells counter on the WIZARD object by one.
 * isRemoved stops repeat calls from counting twice before Unity's deferred Destroy takes effect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class destroyed : MonoBehaviour
{
	private GameObject Wizard;
	private bool isRemoved;

	public destroyed()
	{
	}
	
	public virtual void Start()
	{
		Wizard = GameObject.Find("WIZARD");
		isRemoved = false;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Kill()
	{
		if (!isRemoved)
		{
			((MagicSpells)Wizard.GetComponent(typeof(MagicSpells))).ObjectCounter(-1);
			UnityEngine.Component.Destroy(gameObject);
			isRemoved = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
