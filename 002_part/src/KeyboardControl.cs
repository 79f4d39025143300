/*
 * Drives a 3D cursor and spell input. Each Update first lets the mouse wheel pick a prop from
 * cursorObjects, then keeps a kinematic copy of that prop under the mouse. It then checks the
 * buttons in a fixed order and calls the matching MagicSpells method on this object; only the
 * first matching button acts in a frame. The 2D cursor methods share cursorObjectIndex but are not
 * called from Update.
 */
using System;

using UnityEngine;

[Serializable]
public class KeyboardControl : MonoBehaviour
{
	public Texture cursorImage;

	public Texture[] cursorImages;

	public Camera myCamera;

	public GameObject cursorObject;

	public GameObject[] cursorObjects;

	public GameObject[] hearts;

	public GameObject axeHeart;

	public GameObject human;

	public GameObject[] humans;

	private float cursorSize;

	private int dir;

	private float cursorSizeStart;

	private float heartRate;

	private int cursorObjectIndex;

	private GameObject ObjectAtCursor;

	private bool reDrawCursor;

	public virtual void Start()
	{
		Screen.showCursor = false;
		cursorSizeStart = 100;
		cursorSize = cursorSizeStart;
		heartRate = 50;
		dir = 1;
		// Starting at 1, the first upward wheel step selects index 2, or wraps to 0 when there are
		// two or fewer objects.
		cursorObjectIndex = 1;
		reDrawCursor = false;
	}

	public virtual void Update()
	{
		PickCursorWithMouseWheel3D();
		DrawCursor3D();
		if (Input.GetButtonDown("effects"))
		{
			((MagicSpells)GetComponent(typeof(MagicSpells))).MotionBlurOn(true);
		}
		else if (Input.GetButton("Fire2"))
		{
			((MagicSpells)GetComponent(typeof(MagicSpells))).Arrows();
		}
		else if (Input.GetButtonDown("spawnWorkabeRock"))
		{
			// If SpawnWorkableBoulder returns false, Boulders runs with the current cursor prop
			// instead; Arrows is called in either case.
			if (!((MagicSpells)GetComponent(typeof(MagicSpells))).SpawnWorkableBoulder())
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).Boulders(cursorObject);
			}
			((MagicSpells)GetComponent(typeof(MagicSpells))).Arrows();
		}
		else if (Input.GetButtonDown("Jump"))
		{
			((MagicSpells)GetComponent(typeof(MagicSpells))).StealVirgins();
		}
		else if (Input.GetButtonDown("BoulderSPawn"))
		{
			((MagicSpells)GetComponent(typeof(MagicSpells))).Boulders(cursorObject);
		}
		else if (Input.GetButtonDown("ArrowsSpell"))
		{
			// Picks a spell by the prefab name of the selected cursor prop; any other name does
			// nothing.
			string cursorName = cursorObject.name;
			if (cursorName == "prop_nugget01_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).GoldCloud();
			}
			else if (cursorName == "prop_boulder01_phys")
			{
				if (!((MagicSpells)GetComponent(typeof(MagicSpells))).SpawnWorkableBoulder())
				{
					((MagicSpells)GetComponent(typeof(MagicSpells))).Boulders(cursorObject);
				}
			}
			else if (cursorName == "prop_carrot_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).SpawnCarrotMissles();
			}
			else if (cursorName == "prop_drumstick_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).Boulders(cursorObject);
			}
			else if (cursorName == "prop_bolt1_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).HeadsOff();
			}
			else if (cursorName == "prop_hat04_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).HatsOff();
			}
			else if (cursorName == "prop_arrow01_phys")
			{
				((MagicSpells)GetComponent(typeof(MagicSpells))).Arrows();
			}
		}
	}

	public virtual void AnimateCursor2D()
	{
		// Pulses cursorSize between 90% and 110% of cursorSizeStart, growing at three times
		// heartRate per second and shrinking at heartRate: from 100 it rises to 110 in about 0.07
		// s, then falls to 90 in 0.4 s.
		if (cursorSize <= 1.1f * cursorSizeStart && dir == 1)
		{
			cursorSize += Time.deltaTime * (3f * heartRate * 1);
		}
		if (cursorSize >= 1.1f * cursorSizeStart && dir == 1)
		{
			dir = 0;
		}
		if (dir == 0)
		{
			cursorSize -= Time.deltaTime * (1f * heartRate * 1);
		}
		if (cursorSize <= 0.9f * cursorSizeStart && dir == 0)
		{
			dir = 1;
		}
	}

	public virtual void PickCursorWithMouseWheel2D()
	{
		if (Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			// Any wheel movement, up or down, steps forward through cursorImages.
			if (cursorObjectIndex < cursorImages.Length - 1)
			{
				cursorObjectIndex++;
			}
			else
			{
				cursorObjectIndex = 0;
			}
			cursorImage = cursorImages[cursorObjectIndex];
		}
	}

	public virtual void DrawCursor3D()
	{
		Vector3 mousePosition = Input.mousePosition;
		// The depth comes from myCamera's near clip plane, but Camera.main does the conversion; z
		// is then forced to 5.
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, myCamera.nearClipPlane));
		worldPosition.z = 5f;
		// Replaces the cursor copy when none exists or a wheel change set reDrawCursor; the copy
		// is made kinematic so physics leaves it in place.
		if (!ObjectAtCursor || reDrawCursor)
		{
			if (ObjectAtCursor)
			{
				Destroy(ObjectAtCursor);
			}
			ObjectAtCursor = (GameObject)Instantiate(cursorObject, worldPosition, Quaternion.identity);
			ObjectAtCursor.rigidbody.isKinematic = true;
			reDrawCursor = false;
		}
		else if (ObjectAtCursor)
		{
			ObjectAtCursor.transform.position = worldPosition;
		}
	}

	public virtual void PickCursorWithMouseWheel3D()
	{
		if (Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			if (cursorObjectIndex < cursorObjects.Length - 1)
			{
				cursorObjectIndex++;
			}
			else
			{
				cursorObjectIndex = 0;
			}
			cursorObject = cursorObjects[cursorObjectIndex];
			reDrawCursor = true;
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			// Scrolling down steps back and wraps from 0 to the last entry; with four objects, 0
			// becomes 3.
			if (cursorObjectIndex > 0)
			{
				cursorObjectIndex--;
			}
			else
			{
				cursorObjectIndex = cursorObjects.Length - 1;
			}
			cursorObject = cursorObjects[cursorObjectIndex];
			reDrawCursor = true;
		}
	}

	public virtual void Main()
	{
	}
}
