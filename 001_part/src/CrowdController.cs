/*
 * Turns one mob value into crowd reactions, chosen by the act number set on the component. Start
 * gives each child's animationControl a random fistChance and adds a silent audio source.
 * ActivateMob, also fired by the T key with value 1, either triggers the wingbar's gold bar,
 * queues fist waves on every child, or in act 3 also launches an arrow at the tower.
 */
using UnityEngine;


	[System.Serializable]
public class CrowdController : MonoBehaviour{
	
	public int actNumber;
	public float goldBarThreshold;
	public GameObject wingbarGO;
	
	// act2
	public int maxNumFistShakeRepitions;
	
	//act3
	public float arrowThreshold = 0.90f;
	public GameObject arrowPrefab;
	public Transform arrowLocation;
	public GameObject towerGO;
	private GameObject currentArrow;
	public AudioClip shootSound;
    private AudioSource aud;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		foreach (Transform myChild in gameObject.transform)
	    {
			// Each child draws its own value in the 0 to 1 range, so crowd members differ.
			float chance = UnityEngine.Random.Range(0,1f);
			((animationControl)myChild.gameObject.GetComponent("animationControl")).fistChance = chance;

	    }
	  
	    // The source exists only after Start, so act 3 needs Start to have run before it plays
	    // shootSound.
	    aud = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        aud.playOnAwake = false;
		
	}
	
	// Update is called once per frame
public virtual void Update ()
	{
	    if (Input.GetKeyDown("t"))
	    {
		    Debug.Log("manual mod");
		    ActivateMob(1f);
	    }
	}
	
	
	                        
public virtual void ActivateMob (float mobValue){
	if(actNumber  == 1){
		
		Debug.Log("mob act 1 value "+ mobValue);
		
		if(mobValue > goldBarThreshold){
			Debug.Log("over threshold");
			((act1_wing_trigger)wingbarGO.GetComponent(typeof(act1_wing_trigger))).CrowdSourceGoldBar();
		}
	} else if(actNumber == 2){
		
		// For example, a maximum of 5 and mobValue 0.5 give floor(2.5) = 2 waves per child. The
		// waves are appended, so repeated calls keep adding to the queue.
		int numFistWaves = Mathf.FloorToInt(maxNumFistShakeRepitions*mobValue);
		foreach (Transform myChild in gameObject.transform)
	    	{
				for(int i = 0; i < numFistWaves; i ++){
					((animationControl)myChild.gameObject.GetComponent("animationControl")).forcedAnimations.Add("fistWave");
				}
	    	}
		
	} else if(actNumber == 3){
		
		Debug.Log("mob act 3 value "+ mobValue);
	
		int numFistWaves = Mathf.FloorToInt(maxNumFistShakeRepitions*mobValue);
		foreach (Transform myChild in gameObject.transform)
	    	{
				for(int i = 0; i < numFistWaves; i ++){
					((animationControl)myChild.gameObject.GetComponent("animationControl")).forcedAnimations.Add("fistWave");
				}
	    	}
		
		// The test is strict, so with the default 0.90 a value of exactly 0.9 launches no arrow.
		if(mobValue > arrowThreshold){
			currentArrow = (GameObject)Instantiate( arrowPrefab, arrowLocation.position, arrowLocation.rotation );
			currentArrow.renderer.enabled = true;			
			currentArrow.transform.parent = arrowPrefab.transform.parent;
			((act3_damage_tower)currentArrow.GetComponent("act3_damage_tower")).tower = towerGO;
			aud.PlayOneShot(shootSound);
			
			
			currentArrow.transform.parent = null;
			
			Rigidbody rb = currentArrow.rigidbody;
			rb.isKinematic = false;
			rb.useGravity = true;

			// The impulse points along (1,1,0), sending the arrow up and forward at 45 degrees
			// with a random strength of 35 to 42.
			rb.AddForce(new Vector3(1,1,0) * (UnityEngine.Random.Range(35.0f, 42.0f)), ForceMode.Impulse);
			rb.AddTorque(new Vector3(0,0,0.2f) * -10, ForceMode.Impulse);
			destroyMeOffScreen destroyOffScreen = (destroyMeOffScreen) currentArrow.AddComponent( typeof( destroyMeOffScreen  ) );
        	destroyOffScreen.ifLowerThenThisDestory = -250;	
			
		}
	
	} else if(actNumber == 4){
		Debug.Log("mob act 4 value "+ mobValue);
	
	}
	                        
	}      
	
}
