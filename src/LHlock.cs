using UnityEngine;
[System.Serializable]
 public class LHlock : MonoBehaviour {
	// The tool the activator must carry to start this lock; empty means none is needed.
	public string requiredTool = "lockpicks";
	public static int requiredToolIndex;
	// The pick position that opens the lock, and how far from it a try still opens.
	public float solution = 0.5f;
	public float tolerance = 0.1f;
	public float pickSpeed = 1;
	public float pick;
	// Set by the container that created this lock.
	internal Transform lockParent;
	internal GameObject activator;
	
	/// <summary>
	/// Moves the pick with the Horizontal axis; a left click tries the lock.
	/// </summary>
	public virtual void Update () {
		pick += Input.GetAxis ("Horizontal") * pickSpeed * Time.deltaTime;
		if (Input.GetMouseButtonDown (0)) {
			Finish (Mathf.Abs (pick - solution) <= tolerance);
		}
	}
	
	/// <summary>
	/// Hands back to the container: unlocks it when opened, else runs its fail functions; then it
	/// and the activator are back, the next click opens (or tries again), and the lock is removed.
	/// </summary>
	public virtual void Finish (bool opened) {
		LHcontainer container = lockParent.GetComponent<LHcontainer>();
		if (opened) {
			container.locked = false;
		}
		else {
			container.FailActivate ();
		}
		container.enabled = true;
		activator.SetActive (true);
		container.ManualActivate ();
		Destroy (gameObject);
	}
	
}
