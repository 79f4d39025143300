using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class act1_wing_trigger : MonoBehaviour
{
	public GameObject goldCounterGO;
	
	/// <summary>
	/// The crowd's gold bar: one gold on the counter, whose captions step on at its next Update.
	/// </summary>
	public virtual void CrowdSourceGoldBar()
	{
		((GoldCounterController) goldCounterGO.GetComponent(typeof(GoldCounterController))).AddGold(1);
	}
	
	public virtual void Main()
	{
	}
	
}
