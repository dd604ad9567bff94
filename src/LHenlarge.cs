/*
 * Each call to Enlarge adds 0.1 to every axis of the local scale; for example, (1, 1, 1) becomes
 * (1.1, 1.1, 1.1).
 */
using UnityEngine;
[System.Serializable]
 public class LHenlarge : MonoBehaviour {
	
	
	 public virtual void Enlarge () {
		transform.localScale = new Vector3 (transform.localScale.x + 0.1f, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y + 0.1f, transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y, transform.localScale.z + 0.1f);
	 }
	
	
}
