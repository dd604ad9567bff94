/*
 * Implements an interactable container or door that reacts when an object with the activator's tag
 * is inside its trigger. Trigger enter and exit toggle activatorDetected, which gates both the
 * input polling in Update and the captions in OnGUI. A locked activation checks the activator's
 * LHinventory for the lock's required tool, then spawns the lock prefab, hands it this transform
 * and the activator, hides the activator and disables itself. An unlocked activation shows
 * heroStuff, sends the configured messages, and after one second enables the door and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// A target GameObject and the method name sent to it with SendMessage when the container opens
/// unlocked.
/// </summary>
[System.Serializable]
 public class ActivateFunctions {
	public GameObject reciever;
	public string functionName;
}
/// <summary>
/// Same shape as ActivateFunctions, used by FailActivate.
/// </summary>
[System.Serializable]
 public class FailFunctions {
	public GameObject reciever;
	public string functionName;
}
[System.Serializable]
 public class LHcontainer : MonoBehaviour {
	private Transform thisTransform;
	// Assign a lock gameobject that contains the lock scripts.
	public Transform lockobj;
	public bool locked = true;
	public GUISkin guiSkin;
	public string lockedCaption="Locked Door";
	public string unlockedCaption="Open Door";
	// Hero stuff.
	public GameObject[] heroStuff;
	public float captionWidth=300;
	public float captionHeight=100;
	 public bool Key1, Key2;
	public AudioClip soundLocked;
	public AudioClip soundActivate;
	public string activatorTag="Player";
	public string activateButton="Fire1";
	public GameObject DoorKnob;
	public GameObject Door;
	internal int index ;
	internal string requiredTool = string.Empty;
	internal int requiredToolIndex;
	// The gameobject that activates the container.
	public GameObject activator;
	public float detectDistance = 3;
	public bool activatorDetected;
	public float detectAngle = 180;
	public ActivateFunctions[] activateFunctions;
	public string activateAnimation = "Take 001";
	public FailFunctions[] failFunctions;
	private string controlsType = string.Empty;
	private float timeSinceTap;
	/// <summary>
	/// requiredTool is copied from the first lock component type found on lockobj, checked in the
	/// order LHlock, LHsafeLock, LHbombLock, LHpanelLock. With no lockobj, or none of these types
	/// on it, requiredTool stays empty, which CheckRequiredTool treats as needing no tool.
	/// </summary>
	public  virtual void Start () {
		controlsType = "ABC";
		thisTransform = transform;
		activator = GameObject.FindGameObjectWithTag(activatorTag);
		if (lockobj) {
			if (lockobj.GetComponent("LHlock")) {
				requiredTool = (lockobj.GetComponent("LHlock") as LHlock).requiredTool;
			}
			else if (lockobj.GetComponent("LHsafeLock")) {
				requiredTool = (lockobj.GetComponent("LHsafeLock") as LHsafeLock).requiredTool;
			}
			else if (lockobj.GetComponent("LHbombLock")) {
				requiredTool = (lockobj.GetComponent("LHbombLock") as LHbombLock).requiredTool;
			}
			else if (lockobj.GetComponent("LHpanelLock")) {
				requiredTool = (lockobj.GetComponent("LHpanelLock") as LHpanelLock).requiredTool;
			}
		}
	}
	
	public virtual void Update () {
		// Input is polled only while the activator is in range.
		if (activatorDetected) {
			//Check for touch.
			if (Input.touchCount >0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
				timeSinceTap = Time.time;
				}
				// A touch counts as a tap if it ends less than 0.3 s after it began; for example,
				// a touch that began at 5.0 and ended at 5.2 activates, and one ending at 5.4 does
				// not.
				if (Input.GetTouch (0).phase == TouchPhase.Ended && (Time.time-timeSinceTap)<0.3f) {
					Activate ();
				}
			}
			
			// If there is a button assigned.
			if (!string.IsNullOrEmpty (activateButton)) {
					if (Input.GetMouseButtonDown (0)) {
					print ("In Active Mode");
					Activate ();
					}
				
			}
			// If there is no button assigned.
			else {
				Activate ();
			}
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other ) {
		// Tags are compared against the activator found in Start, so any collider carrying that
		// tag sets or clears detection.
		if (other.tag == activator.tag) {
			activatorDetected = true;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other ) {
		if (other.tag == activator.tag) {
			activatorDetected = false;
		}
	}
	
	/// <summary>
	/// Sets detection only, so activation still goes through Update's input checks on later frames.
	/// </summary>
	public virtual void ManualActivate () {
		activatorDetected = true;
	}
	
	public virtual void Activate () {
		// Locked...
		if (locked == true) {
			if (lockobj) {
				// Cleared before the checks so input and captions stop while the lock is open; the
				// failure branch sets it back so the prompt reappears. If the activator is
				// inactive, nothing else happens and detection stays cleared.
				activatorDetected = false;
				// Create lock.
				if (activator.activeSelf) {
					if (CheckRequiredTool ()) {
						for (var i=0; i<heroStuff.Length; i++) {
							heroStuff [i].SetActive (false);
						}
						// Instantiate lock object.
						Transform instance = Instantiate (lockobj, activator.transform.position, Quaternion.identity);
						// Send the lock its own transform, thereby letting it send it back when it's done.
						if (instance.GetComponent ("LHlock")) {
							(instance.GetComponent ("LHlock") as LHlock).lockParent = thisTransform;
							(instance.GetComponent ("LHlock") as LHlock).activator = activator;
						}
						else if (instance.GetComponent ("LHsafeLock")) {
							(instance.GetComponent ("LHsafeLock") as LHsafeLock).lockParent = thisTransform;
							(instance.GetComponent ("LHsafeLock") as LHsafeLock).activator = activator;
						}
						else if (instance.GetComponent ("LHbombLock")) {
							(instance.GetComponent ("LHbombLock") as LHbombLock).lockParent = thisTransform;
							(instance.GetComponent ("LHbombLock") as LHbombLock).activator = activator;
						}
						else if (instance.GetComponent ("LHpanelLock")) {
							(instance.GetComponent ("LHpanelLock") as LHpanelLock).lockParent = thisTransform;
							(instance.GetComponent ("LHpanelLock") as LHpanelLock).activator = activator;
						}
						// Deactivate interactive character.
						activator.SetActive (false);
						// Disabling this component stops its Update and OnGUI until it is
						// re-enabled.
						enabled = false;
					}
					else {
						print ("You don't have any " + requiredTool);
						activatorDetected = true;
						GetComponent<AudioSource>().PlayOneShot(soundLocked);
					}
				}
			}
			else {
				print ("This container can't be unlocked");
				GetComponent<AudioSource>().PlayOneShot(soundLocked);
			}
		}
		// Unlocked...
		else {
			// Coroutines keep running on a disabled behaviour, since Unity stops them only when
			// the GameObject is deactivated or destroyed, so the door still opens.
			enabled = false;
			StartCoroutine (Wait_for_Door_open ());
			// Activate all LHhero instances.
			print (heroStuff.Length);
			for (var i=0; i<heroStuff.Length; i++) {
				heroStuff [i].SetActive (true);
			}
			// Each entry with both a receiver and a non-empty method name gets a SendMessage call;
			// entries missing either are skipped.
			foreach (var a in activateFunctions) {
				if (a.reciever && !string.IsNullOrEmpty (a.functionName)) {
					a.reciever.SendMessage (a.functionName);
				}
			}
		}
	}
	
	/// <summary>
	/// Waits one second, then enables the first MonoBehaviour found on Door and plays its
	/// AudioSource. It then destroys this container's GameObject.
	/// </summary>
	public virtual IEnumerator Wait_for_Door_open () {
		 yield return new WaitForSeconds (1);
		print ("Hello under yield");
		Door.GetComponent<MonoBehaviour>().enabled = true;
		Door.GetComponent<AudioSource>().Play();
		Destroy (gameObject);
	}
	public virtual void FailActivate () {
		foreach (var a in failFunctions) {
			if (a.reciever && !string.IsNullOrEmpty (a.functionName)) {
				a.reciever.SendMessage (a.functionName);
			}
		}
	}
	
	/// <summary>
	/// Plays activateAnimation, or the default clip when that name is empty. This happens only if
	/// an Animation component exists and is not already playing, so repeated calls don't restart
	/// it.
	/// </summary>
	public virtual void AnimateContainer () {
		if (GetComponent<Animation>() && !GetComponent<Animation>().isPlaying) {
			if (activateAnimation != string.Empty) {
				GetComponent<Animation>().Play (activateAnimation);
			}
			else {
				GetComponent<Animation>().Play();
			}
		}
	}
	
	[System.NonSerialized]
	public static int picksLeft = 20;
	
	/// <summary>
	/// Returns true when no tool is required. Otherwise it scans the activator's inventory for an
	/// entry whose tool matches requiredTool and whose count is at least one, and records that
	/// entry's index on the lock. It returns false when lockobj is unset.
	/// </summary>
	public virtual bool CheckRequiredTool () {
		var found = false;
		if (requiredTool != string.Empty) {
			if (lockobj) {
				for (var i=0; i<activator.GetComponent<LHinventory>().inventory.Length; i++) {
					// Every qualifying entry overwrites the index, so with duplicates the last one
					// wins; for example, inventory [lockpicks×0, lockpicks×2] records index 1.
					if (activator.GetComponent<LHinventory>().inventory[i].tool == requiredTool && activator.GetComponent<LHinventory>().inventory[i].count >=1) { 
						found = true;
						// For LHlock, LHbombLock and LHpanelLock the index is written to a
						// type-level member, while LHsafeLock receives it on the lockobj component
						// itself.
						if (lockobj.GetComponent ("LHlock")) {
							LHlock.requiredToolIndex = i;
						}
						else if (lockobj.GetComponent ("LHsafeLock")) {
							(lockobj.GetComponent("LHsafeLock") as LHsafeLock).requiredToolIndex = i;
						}
						else if (lockobj.GetComponent ("LHbombLock")) {
							LHbombLock.requiredToolIndex = i;
						}
						else if (lockobj.GetComponent ("LHpanelLock")) {
							LHpanelLock.requiredToolIndex = i;
						}
					}
				}
			}
		}
		else {
			found = true;
		}
		
		
		return found;
	}
	
	
	
	/// <summary>
	/// Runs on every GUI event and calls CheckRequiredTool each time while locked. The caption is
	/// centred on screen and the hint sits one captionHeight below it. At 1920×1080 with the
	/// default 300×100 size, the caption rect starts at (810, 490) and the hint at (810, 590).
	/// </summary>
	public virtual void OnGUI () {
		GUI.skin = guiSkin;
		if (activatorDetected) {
			if (locked) {
				GUI.Label (new Rect (Screen.width*0.5f - captionWidth*0.5f, Screen.height*0.5f - captionHeight*0.5f, captionWidth, captionHeight), lockedCaption);
				// With no required tool, only the locked caption shows, without a hint.
				if (requiredTool != string.Empty) {
					if (CheckRequiredTool ()) {
						if (!string.IsNullOrEmpty (activateButton) && lockobj) {
							GUI.Label (new Rect (Screen.width*0.5f - captionWidth*0.5f, Screen.height*0.5f + captionHeight*0.5f, captionWidth, captionHeight), "Press " + activateButton + " to unlock");
						}
					}
					else if (!string.IsNullOrEmpty (activateButton) && lockobj) {
						GUI.Label (new Rect (Screen.width*0.5f - captionWidth*0.5f, Screen.height*0.5f + captionHeight*0.5f, captionWidth, captionHeight), "You don't have " + requiredTool);
					}
				}
				
			}
			else {
				GUI.Label (new Rect (Screen.width*0.5f - captionWidth*0.5f, Screen.height*0.5f - captionHeight*0.5f, captionWidth, captionHeight), unlockedCaption);
				// The open hint also requires lockobj, so an unlocked container without one shows
				// only its caption.
				if (!string.IsNullOrEmpty (activateButton) && lockobj) {
					GUI.Label (new Rect (Screen.width*0.5f - captionWidth*0.5f, Screen.height*0.5f + captionHeight*0.5f, captionWidth, captionHeight), "Press " + activateButton + " to open");
				}
			}
		}
	}

}
