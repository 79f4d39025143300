/*
 * Turns accumulated tower damage into visible stages. DamageTower adds damage and queues a shake;
 * Update sets stateIndex to floor(damage / damagePerStateIncrement), and StepTowerState then
 * releases a tower piece and swaps the LetterController text. At most three shakes are queued, and
 * they play one at a time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class act3_tower_controller : MonoBehaviour
{
	public GameObject[] towerPieces;
	public string[] towerDamageText;
	public bool allowTowerDamage;
	private int stateIndex;
	private float towerDamage;
	public float damagePerStateIncrement = 5;
	public int numStatesBeforeCrumble = 5;
	private int towerShakeCounter;
	public GameObject towerLetterControllerGO;
	private LetterController letterController;
	public virtual void Start()
	{
		letterController = (LetterController) towerLetterControllerGO.GetComponent("LetterController");
		letterController.SetText(towerDamageText[stateIndex], new FadeInFadeOutBehavior());
	}
	
	public virtual void Update()
	{
		if ((towerShakeCounter > 0) && !animation.IsPlaying("towerShake"))
		{
			animation.Play("towerShake");
			towerShakeCounter--;
		}
		// With an increment of 5, damage 12 gives floor 2, which is above state 0, so stateIndex
		// jumps straight to 2. Damage of exactly 5 is not past the increment, so it waits.
		if ((Mathf.FloorToInt(towerDamage / damagePerStateIncrement) > stateIndex) && towerDamage > damagePerStateIncrement)
		{
			if (towerShakeCounter < 3) towerShakeCounter++;
			stateIndex = Mathf.FloorToInt(towerDamage / damagePerStateIncrement);
			StepTowerState();
		}
	}
	
	public virtual void DamageTower(float damage)
	{
		towerDamage += damage;
		Debug.Log(((("tower state " + stateIndex) + ", tower damage ") + towerDamage));
		if (towerShakeCounter < 3) towerShakeCounter++;
	}
	
	public virtual void StepTowerState()
	{
		// With numStatesBeforeCrumble at 5, states 5, 6 and so on release towerPieces[0], [1] and
		// so on until the array ends; earlier states only change the text.
		if (stateIndex > (numStatesBeforeCrumble - 1) && stateIndex < (towerPieces.Length + numStatesBeforeCrumble))
		{
			int index = stateIndex - numStatesBeforeCrumble;
			Debug.Log(("break off " + index));
			towerPieces[index].rigidbody.isKinematic = false;
			towerPieces[index].rigidbody.useGravity = true;
			towerPieces[index].rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(10f, 30f), 0), ForceMode.Impulse);
			towerPieces[index].transform.parent = null;
		}
		letterController.RemoveLetters();
		if (stateIndex < towerDamageText.Length)
		    letterController.SetText(towerDamageText[stateIndex], new FadeInFadeOutBehavior());
	}
	
	public virtual void Main()
	{
	}
	
}
