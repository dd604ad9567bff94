/*
 * Holds pairs of tool name and count on the activator. LHcontainer looks here for an entry that
 * matches a lock's required tool and has a count of at least one.
 */
using UnityEngine;
[System.Serializable]
 public class Inventory {
	public string tool = "lockpicks";
	public int count = 1;
}
[System.Serializable]
 public class LHinventory : MonoBehaviour {
	
	public Inventory[] inventory;
	
	
	 public virtual void Start () {
		
	 }
	
	
	 public virtual void Update () {

	 }
	
}
