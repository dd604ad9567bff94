/*
 * CreateEffect spawns each configured effect prefab at its createAt transform, or at the main
 * camera's position and rotation when that is unset. Each instance is destroyed after its own
 * removeAfter seconds if positive, and this object after the component-level removeAfter.
 */
using UnityEngine;
[System.Serializable]
 public class LHeffect : MonoBehaviour {
	private Transform thisTransform;
	public float removeAfter = 2;
	public LHeffects[] effects;
	
	 public virtual void Start () {
		thisTransform = transform;
	 }
	
	 public virtual void CreateEffect () {
		foreach (LHeffects e in effects) {
			Transform instance;
			if (e.createAt) {
				instance = Instantiate (e.effect, e.createAt.position, e.createAt.rotation);
			}
			else {
				instance = Instantiate (e.effect, Camera.main.transform.position, Camera.main.transform.rotation);
			}
			// Zero or negative keeps the instance indefinitely.
			if (e.removeAfter > 0) {
				Destroy (instance.gameObject, e.removeAfter);
			}
		}
		if (removeAfter > 0) {
			Destroy (thisTransform.gameObject, removeAfter);
		}
	 }
	
}
