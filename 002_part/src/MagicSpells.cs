/*
 * Plays the effects of spells cast on a scene of actors. These include dropping boulders, food,
 * hats, nuggets or arrows from above, sending a gold cloud sideways, floating virgins upward,
 * launching carrot missiles, knocking off heads and hats, and toggling camera effects. Falling and
 * floating spawns go through ObjectCounter, which sets objLimitExceeded once objCount reaches
 * objLimit and blocks further spawns until the count drops. Several spells show a caption through
 * the LetterController fetched in Start, cycling that spell's text array but skipping it when the
 * same spell showed the last caption. Update returns the gold cloud to its recorded start once it
 * has travelled far enough.
 */
using System;
using UnityEngine;

[Serializable]
public class MagicSpells : MonoBehaviour
{
	public GameObject[] boulders;
	public string[] bouldersTexts;
	private string bouldersName = "boulders";
	private int bouldersTextsIndex;
	public GameObject[] arrows;

	public string[] arrowsTexts;

	private int arrowsTextsIndex;
	private string arrowsName = "arrows";
	public AudioClip fallingFruitAudioClip;
	public GameObject[] food;

	public string[] foodTexts;

	private int foodTextsIndex;
	private string foodName = "food";
	public GameObject[] nuggets;

	public string[] nuggetsTexts;

	private int nuggetsTextsIndex;
	private string nuggetsName = "nuggets";
	public GameObject goldSky;

	public string[] goldSkyTexts;

	private int goldSkyTextsIndex;
	private string goldSkyName = "goldsky";
	public GameObject[] lightingBolts;

	public string[] lightningTexts;

	private int lightningTextsIndex;
	private string lightningName = "lightning";

	public GameObject[] everything;

	public string[] everythingTexts;

	private int everythingTextsIndex;
	private string everythingName = "everything";
	public GameObject[] hearts;

	public string[] heartsTexts;
	public GameObject[] hats;

	public string[] hatsTexts;


	private int hatsTextsIndex;
	private string hatsName = "hats";
	public GameObject[] tools;


	public GameObject[] virgins;

	public AudioClip[] virginScreams;

	public GameObject[] children;

	public GameObject[] hatsOnHeads;

	public GameObject[] actors;

	public GameObject[] actorHeads;

	public GameObject headParticleSystem;

	public GameObject carrotMisslePrefab;

	public string[] carrotTexts;

	private int carrotTextsIndex;
	private string carrotName = "carrot";
	public AudioClip[] audioClips;
	public AudioClip arrowsAudioClip;
	public AudioClip arrowAudioClip;
	public AudioClip fallingBouldersAudioClip;
	public AudioClip fallingHatsAudioClip;
	public AudioClip hatsoffAudioClip;
	public AudioClip headsOffAudioClip;
	public AudioClip goldCloudAudioClip;

	public string[] motionBlurTexts;

	private int motionBlurTextsIndex;
	private string motionBlurName = "motion";

	/// <summary>
	/// Count of spawns recorded through ObjectCounter, kept at zero or above.
	/// </summary>
	private int objCount;

	/// <summary>
	/// With objLimit 3, three spawns succeed and the fourth is refused, because the third raises
	/// objCount to 3 and sets objLimitExceeded.
	/// </summary>
	public int objLimit;

	private bool objLimitExceeded;
	public Camera myCamera;

	/// <summary>
	/// Frame of the last HeadsOff playSound call, compared against replaySoundPause frames.
	/// </summary>
	private int timeStamp;

	private int replaySoundPause;
	public GameObject spellTextControllerGO;

	private LetterController spellTextController;
	/// <summary>
	/// Name of the spell whose caption showed last; recasting the same spell shows no caption and
	/// does not advance its text index.
	/// </summary>
	private string lastSpellText= string.Empty;

	/// <summary>
	/// 1 while the gold cloud is in flight, 0 once Update has reset it.
	/// </summary>
	private int cloudMoving;

	public GameObject workeableBoulderSpawnLocation;

	public GameObject workeableBoulder;

	/// <summary>
	/// The one live workable boulder, destroyed by SpawnWorkableBoulder before a new one is made.
	/// </summary>
	private GameObject workeableBoulderAlive;
	
	public virtual void Start()
	{
		cloudMoving = 0;
		objCount = 0;
		objLimitExceeded= false;
		timeStamp = Time.frameCount;
		replaySoundPause = 4;
		// DisplaySpellText relies on this, so captioned spells need Start to have run first.
		spellTextController = spellTextControllerGO.GetComponent("LetterController") as LetterController;
		workeableBoulderAlive = null;
	}
	
	public virtual void  Update()
	{
		StartPosition cloudStartPosition = goldSky.GetComponent("StartPosition") as StartPosition;
		if (cloudMoving==1)
		{
			// More than 180 units along x from the start, in either direction, puts the cloud back
			// and stops it, ending the flight GoldCloud began.
			if (Math.Abs((goldSky.transform.position.x - cloudStartPosition.startPosition.x)) > 180)
			{
				goldSky.transform.position = cloudStartPosition.startPosition;
				goldSky.rigidbody.velocity = new Vector3(0,0,0);
				cloudMoving = 0;
			}
		}
	}
	
	public virtual  void  DisplaySpellText( string text )
	{
		Debug.Log(("display spell text " + text));
		// Clears any caption still showing before the new one is set.
		spellTextController.RemoveLetters();
		spellTextController.SetText(text, new FadeInFadeOutBehavior());
	}
	
	public virtual void  MotionBlurOn( bool state )
	{
	    Behaviour ceBlur= myCamera.gameObject.GetComponent("MotionBlur") as Behaviour;
		Behaviour ceBloom= myCamera.gameObject.GetComponent("BloomAndLensFlares") as Behaviour;
		Behaviour ceVignett= myCamera.gameObject.GetComponent("Vignetting") as Behaviour;
		// Toggles on the blur flag: if blur is off, blur, bloom and vignetting all turn on; if it
		// is on, blur and vignetting turn off while bloom stays on.
		if (ceBlur.enabled == false)
		{
			ceBlur.enabled = true;
			ceBloom.enabled = true;
			ceVignett.enabled = true;
		}
		else
		{
			if (ceBlur.enabled == true)
			{
				ceBlur.enabled = false;
				ceBloom.enabled = true;
				ceVignett.enabled = false;
			}
		}
		// Shows the next caption and wraps the index, so with three texts it goes 0, 1, 2, 0; the
		// other spells repeat this pattern with their own arrays.
		if (((lastSpellText!=motionBlurName)&&(motionBlurTexts.Length>0)))
		{
			DisplaySpellText(motionBlurTexts[motionBlurTextsIndex++]);
			if (this.motionBlurTextsIndex>=motionBlurTexts.Length)
			{
				this.motionBlurTextsIndex= 0;
			}
			lastSpellText= motionBlurName;
		}
	}
	
	public virtual void  GoldCloud()
	{
		audio.PlayOneShot(goldCloudAudioClip, 0.6f);
		GameObject cloud = goldSky;
		// Adds a Rigidbody only when none exists, so later casts reuse it.
		if (cloud.GetComponent("Rigidbody") == null)
		{
			cloud.AddComponent("Rigidbody");
		}
		cloud.rigidbody.useGravity= false;
		cloud.rigidbody.isKinematic= false;
		// Gravity is off, so the impulse sends the cloud sideways until Update's 180-unit check
		// resets it.
		cloud.rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(60,60),0,0),ForceMode.Impulse);
		cloudMoving = 1;
		if (((lastSpellText!=goldSkyName)&&(goldSkyTexts.Length>0)))
		{
			DisplaySpellText(goldSkyTexts[goldSkyTextsIndex++]);
			if (goldSkyTextsIndex>=goldSkyTexts.Length)
			{
				goldSkyTextsIndex= 0;
			}
			lastSpellText= goldSkyName;
		}
	}
	
	public virtual void  SpawnCarrotMissles()
	{
		foreach (var actor in actors)
		{
			// One missile prefab per actor, created at the actor and then parented to it.
			GameObject carrotMissle = (GameObject) Instantiate(carrotMisslePrefab, actor.transform.position, actor.transform.rotation);
			foreach (Transform t in carrotMissle.transform)
			{
				if (t.name == "CarrotMissle")
				{
					// The CarrotMissle child starts at this object's x and y but at the actor's
					// depth, and is told which actor it targets.
					t.position= this.transform.position;
					Vector3 position= t.position;
					position.z= actor.transform.position.z;
					t.position= position;
					CarrotMissleController cmController= t.gameObject.GetComponent("CarrotMissleController") as CarrotMissleController;
					cmController.actor= actor;
				}
			}
			carrotMissle.transform.parent= actor.transform;
		}
		if (((lastSpellText!=carrotName)&&(carrotTexts.Length>0)))
		{
			DisplaySpellText(carrotTexts[carrotTextsIndex++]);
			if (carrotTextsIndex>=carrotTexts.Length)
			{
				carrotTextsIndex= 0;
			}
			lastSpellText= carrotName;
		}
	}
	
	public virtual void  StealVirgins()
	{
		foreach (var virgin in virgins)
		{
			// The limit is checked per virgin, so spawning can stop partway through the list.
			if (!objLimitExceeded)
			{
				audio.PlayOneShot(virginScreams[UnityEngine.Random.Range(0, virginScreams.Length)], 0.4f);
				// Clones the prefab held by the scene virgin's FloatToTopOfScreen, enables
				// floating and destroyMeOffScreen on the clone, and varies its upward speed. It
				// also scatters the clone up to 10 units sideways and 15 down, and flips roughly
				// half of them to face the other way.
				GameObject virginClone = (GameObject) Instantiate(((FloatToTopOfScreen) virgin.GetComponent(typeof(FloatToTopOfScreen))).virginPrefab, virgin.transform.position, virgin.transform.rotation);
				((FloatToTopOfScreen) virginClone.GetComponent(typeof(FloatToTopOfScreen))).floatMe= true;
				((FloatToTopOfScreen) virginClone.GetComponent(typeof(FloatToTopOfScreen))).enabled= true;
				((destroyMeOffScreen) virginClone.GetComponent(typeof(destroyMeOffScreen))).enabled= true;
				((FloatToTopOfScreen) virginClone.GetComponent(typeof(FloatToTopOfScreen))).upwardVelocity+= UnityEngine.Random.Range(-0.1f, 0.25f);
				virginClone.transform.position+= new Vector3(UnityEngine.Random.Range(-10f,10f), UnityEngine.Random.Range(-15f, 0f), 0);
				if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
				{
					virginClone.transform.Rotate(Vector3.up * 180);
				}
				ObjectCounter(1);
			}
		}
	}
	
	/// <summary>
	/// Returns 1 when an object spawned and 0 when the limit blocked it. The name of obj picks the
	/// pool: the boulder, drumstick, hat and nugget prop names choose random boulders, food, hats
	/// or nuggets, and any other obj is cloned as is. Only the food and hat branches show captions.
	/// </summary>
	public virtual int Boulders( GameObject obj )
	{
		GameObject boulderClone = null;
		if (!objLimitExceeded)
		{
			ObjectCounter(1);
			// The x value runs from -100 to 99, since integer Range excludes its maximum; the
			// offset then raises the spawn 80 units and sets it 20 deep.
			Vector3 startPosition = new Vector3(UnityEngine.Random.Range(-100,100),UnityEngine.Random.Range(20,0),0);
			Vector3 offset = new Vector3(0,80,20);
			Quaternion randRotation = Quaternion.Euler(0,0,UnityEngine.Random.Range(0,360));
			// Boulders and nuggets scale x and y by 5 times this, and food by 15 times, e.g. 1.5
			// gives 7.5 by 7.5 for a boulder; z stays fixed.
			float randScale = UnityEngine.Random.Range(0.5f, 2f);
			if (obj.name == "prop_boulder01_phys")
			{
				audio.PlayOneShot(fallingBouldersAudioClip, 1);
				boulderClone = (GameObject) Instantiate(boulders[UnityEngine.Random.Range(0, boulders.Length)], startPosition + offset, randRotation);
				boulderClone.AddComponent("destroyMeOffScreen");
				boulderClone.transform.localScale= new Vector3(5*randScale,5*randScale,5);
			}
			else
			{
				if (obj.name == "prop_drumstick_phys")
				{
					audio.PlayOneShot(fallingFruitAudioClip, 0.2f);
					boulderClone = (GameObject) Instantiate(food[UnityEngine.Random.Range(0, food.Length)], startPosition + offset, randRotation);
					boulderClone.AddComponent("destroyMeOffScreen");
					boulderClone.transform.localScale= new Vector3(15*randScale,15*randScale,5);

					if (((lastSpellText!=foodName)&&(foodTexts.Length>0)))
					{
						DisplaySpellText(foodTexts[foodTextsIndex++]);
						if (foodTextsIndex>=foodTexts.Length)
						{
							foodTextsIndex= 0;
						}
						lastSpellText= foodName;
					}
				}
				else
				{
					if (obj.name == "prop_hat04_phys")
					{
						audio.PlayOneShot(fallingHatsAudioClip, 1);
						boulderClone = (GameObject) Instantiate(hats[UnityEngine.Random.Range(0, hats.Length)], startPosition + offset, randRotation);
						boulderClone.AddComponent("destroyMeOffScreen");
						boulderClone.transform.localScale= new Vector3(10,10,0);
						((destroyMeOffScreen) boulderClone.GetComponent(typeof(destroyMeOffScreen))).SetKillDuration(1000);

						if (((lastSpellText!=hatsName)&&(hatsTexts.Length>0)))
						{
							DisplaySpellText(hatsTexts[hatsTextsIndex++]);
							if (hatsTextsIndex>=hatsTexts.Length)
							{
								hatsTextsIndex= 0;
							}
							lastSpellText= hatsName;
						}
					}
					else
					{
						if (obj.name == "prop_nugget01_phys")
						{
							audio.PlayOneShot(fallingBouldersAudioClip, 1);
							boulderClone = (GameObject) Instantiate(nuggets[UnityEngine.Random.Range(0, nuggets.Length)], startPosition + offset, randRotation);
							boulderClone.AddComponent("destroyMeOffScreen");
							boulderClone.transform.localScale= new Vector3(5*randScale,5*randScale,5);
						}
						else
						{
							audio.PlayOneShot(fallingBouldersAudioClip, 1);
							boulderClone = (GameObject) Instantiate(obj, startPosition + offset, randRotation);
							boulderClone.AddComponent("destroyMeOffScreen");
						}
					}
				}
			}
			// Every branch's clone must carry a Rigidbody. Its physics is switched on here, and a
			// ConstantForce pushes it right and down while spinning it a random amount.
			boulderClone.rigidbody.isKinematic= false;
			boulderClone.rigidbody.useGravity= true;
			boulderClone.gameObject.AddComponent("ConstantForce");
			boulderClone.constantForce.relativeTorque= new Vector3(0,0,UnityEngine.Random.Range (-8,8));
			boulderClone.constantForce.force= new Vector3(3,-22,0);
			// Layer 8 is set on the clone, its children and grandchildren; deeper descendants keep
			// their own layer.
			boulderClone.layer= 8; 
		    foreach (Transform tf in boulderClone.transform)
			{
				tf.gameObject.layer= 8;
				if (tf.transform.childCount>0)
				{
					foreach (Transform tf2 in tf.transform)
					{
						tf2.gameObject.layer= 8;
					}
				}
			}
			return 1;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Drops one random arrow from above, counted toward objLimit like the falling objects of
	/// Boulders. Nothing falls once the limit is reached.
	/// </summary>
	public virtual void Arrows()
	{
		if (!objLimitExceeded)
		{
			ObjectCounter(1);
			audio.PlayOneShot(arrowsAudioClip, 1);
			Vector3 startPosition = new Vector3(UnityEngine.Random.Range(-100,100),UnityEngine.Random.Range(20,0),0);
			Vector3 offset = new Vector3(0,80,20);
			GameObject arrowClone = (GameObject) Instantiate(arrows[UnityEngine.Random.Range(0, arrows.Length)], startPosition + offset, Quaternion.identity);
			arrowClone.rigidbody.isKinematic= false;
			arrowClone.rigidbody.useGravity= true;
			arrowClone.AddComponent("destroyMeOffScreen");
			// Unlike Boulders, only direct children get layer 8 here.
			arrowClone.layer= 8;
			foreach (Transform tf in arrowClone.transform)
			{
				tf.gameObject.layer= 8;
			}
			if (((lastSpellText!=arrowsName)&&(arrowsTexts.Length>0)))
			{
				DisplaySpellText(arrowsTexts[arrowsTextsIndex++]);
				if (arrowsTextsIndex>=arrowsTexts.Length)
				{
					arrowsTextsIndex= 0;
				}
				lastSpellText= arrowsName;
			}
		}
	}
	
	/// <summary>
	/// Pairs actorHeads[i] with actors[i], so actors must be at least as long and in the same
	/// order. Each non-null head gets a particle emitter, physics, a leftward and upward impulse
	/// with spin, and destroyMeOffScreen, and is detached. Meanwhile its actor plays death1 at
	/// speed 0.3.
	/// </summary>
	public virtual void HeadsOff()
	{
		for(int i= 0;i<actorHeads.Length;i++)
		{
			audio.PlayOneShot(headsOffAudioClip, 1);
			if ((actorHeads[i]!=null))
			{
				// Skips playSound when fewer than replaySoundPause frames have passed, e.g. calls
				// on frames 100 and 102 with pause 4 make the second silent.
				if (Time.frameCount - timeStamp < replaySoundPause)
				{
				}
				else if (headsOffAudioClip != null)
				{
					playSound(headsOffAudioClip,0.9f);
					timeStamp = Time.frameCount;
				}
				else
				{
					print("Missing AUdio Clip for headsoff spell");
				}
				GameObject emitterClone = (GameObject) Instantiate(headParticleSystem, actorHeads[i].transform.position, Quaternion.identity);
				emitterClone.transform.parent= actorHeads[i].transform;
				actorHeads[i].AddComponent("Rigidbody");
				actorHeads[i].rigidbody.useGravity= true;
				actorHeads[i].rigidbody.isKinematic= false;
				actorHeads[i].rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-9,-3),UnityEngine.Random.Range(25.1f,2.9f),0),ForceMode.Impulse);
				actorHeads[i].rigidbody.AddTorque(0,0,UnityEngine.Random.Range(280,520));
				actorHeads[i].transform.parent= null;
				actorHeads[i].AddComponent("destroyMeOffScreen");
				((destroyMeOffScreen) actorHeads[i].GetComponent(typeof(destroyMeOffScreen))).SetLowerLimit(-80);
				((destroyMeOffScreen) actorHeads[i].GetComponent(typeof(destroyMeOffScreen))).SetKillDuration(9000);
				((animationControl) actors[i].GetComponent(typeof(animationControl))).setAnimation("death1", 0.3f);
			}
		}
	}
	
	/// <summary>
	/// Releases each hat with physics, detaches it and spins it, then gives it destroyMeOffScreen
	/// with lower limit -60. It neither counts objects nor shows a caption.
	/// </summary>
	public virtual void HatsOff()
	{
		audio.PlayOneShot(hatsoffAudioClip, 1);
		for(int i= 0;i<hatsOnHeads.Length;i++)
		{
			hatsOnHeads[i].rigidbody.isKinematic= false;
			hatsOnHeads[i].rigidbody.useGravity= true;
			hatsOnHeads[i].transform.parent= null;
			hatsOnHeads[i].rigidbody.AddTorque(0,0,UnityEngine.Random.Range(280,520));
			hatsOnHeads[i].AddComponent("destroyMeOffScreen");
			((destroyMeOffScreen) hatsOnHeads[i].GetComponent(typeof(destroyMeOffScreen))).SetLowerLimit(-60);
			((destroyMeOffScreen) hatsOnHeads[i].GetComponent(typeof(destroyMeOffScreen))).SetKillDuration(9000);
		}
	}
	
	/// <summary>
	/// A negative change lowers the count, never below zero, and can lift the block: with limit 3
	/// and count 3, a change of -1 gives 2 and clears objLimitExceeded.
	/// </summary>
	public virtual void ObjectCounter( int objChange )
	{
		objCount += objChange;
		if (objCount<0)
		{
			objCount= 0;
		}
		if ((objCount>=objLimit))
		{
			objLimitExceeded= true;
		}
		else
		{
			objLimitExceeded= false;
		}
	}
	
	public virtual void  FireAtTarget( Transform target, GameObject what )
	{
	}
	
	public virtual void playSound(AudioClip sound, float vol)
	{
		// Replaces the source's main clip, so a new call restarts playback; the PlayOneShot calls
		// elsewhere do not touch this clip.
		audio.clip= sound;
		audio.volume= vol;
		audio.Play();
	}

	public virtual bool SpawnWorkableBoulder()
	{
		// Without both references nothing spawns and false is returned; otherwise any previous
		// boulder is destroyed first, so at most one exists.
		if ((workeableBoulder!=null) && (workeableBoulderSpawnLocation!=null))
		{
			if ((workeableBoulderAlive!=null))
			{
				Destroy(workeableBoulderAlive);
			}
			workeableBoulderAlive = Instantiate(workeableBoulder, workeableBoulderSpawnLocation.transform.position, Quaternion.identity) as GameObject;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public virtual void Main()
	{
	}
}
