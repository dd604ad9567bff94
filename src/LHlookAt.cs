/*
 * Turns this object every frame so its forward axis points at lookAtObject.
 */
using UnityEngine;
[System.Serializable]
 public class LHlookAt : MonoBehaviour {
	private Transform thisTransform;
	public Transform lookAtObject;
	
	 public virtual void Start () {
		thisTransform = transform;
	 }
	
	
	 public virtual void Update () {
		thisTransform.LookAt (lookAtObject);
	 }
	
}
