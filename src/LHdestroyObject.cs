/*
 * When DestroyObject is called, destroys destroyTarget's GameObject after delay seconds, or this
 * component's own GameObject when no target is set.
 */
using UnityEngine;
[System.Serializable]
 public class LHdestroyObject : MonoBehaviour {
	public Transform destroyTarget;
	public float delay;
	
	
	 public virtual void Start () {
	
	 }
	
	
	 public virtual void Update () {
		
	 }
	
	 public virtual void DestroyObject () {
		if (destroyTarget){
			Destroy (destroyTarget.gameObject, delay);
		}
		else {
			Destroy (gameObject, delay);
		}
		
	 }
	
	
}
