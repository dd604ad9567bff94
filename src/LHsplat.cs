/*
 * Makes an object pop up in size, then fade out while drifting. While splat exceeds 1.01, the
 * scale is multiplied by splat each frame. After that, the material alpha changes by fadeSpeed per
 * second and the position moves by moveSpeed per second.
 */
using UnityEngine;
[System.Serializable]
 public class LHsplat : MonoBehaviour {
	private Transform thisTransform;
	public float fadeSpeed = -1 ;
	public float splat = 1.2f;
	public Vector3 moveSpeed;
	
	 public virtual void Start () {
		thisTransform = transform;
	 }
	
	 public virtual void Update () {
		if (Mathf.Abs (splat) > 1.01f) {
			thisTransform.localScale = thisTransform.localScale*splat;
			// Halves splat's distance to 1 each frame: starting at 1.2, the scale factors are 1.2,
			// 1.1, 1.05, 1.025 and 1.0125, after which splat is 1.00625 and fading begins.
			splat -= (splat-1)*0.5f;
		}
		else {
			// With the default fadeSpeed of −1, alpha drops from 1 to 0 over one second.
			float a = GetComponent<Renderer>().material.color.a+fadeSpeed*Time.deltaTime;
			Color c = GetComponent<Renderer>().material.color;
			c.a = a;
			GetComponent<Renderer>().material.color = c;
			thisTransform.position += moveSpeed*Time.deltaTime;
		}
		
	 }
	
	
	
}
