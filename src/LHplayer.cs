/*
 * Moves the object sideways each physics step, either from horizontal touch drag on mobile control
 * types or from the Horizontal input axis otherwise.
 */
using UnityEngine;
[System.Serializable]
 public class LHplayer : MonoBehaviour {
	private Transform thisTransform;
	public float speed = 10;
	private string controlsType = string.Empty;
	
	
	 public virtual void Start () {
		controlsType = "ABC";
		thisTransform = transform;
	 }
	
	
	 public virtual void FixedUpdate () {
		
		// Start sets controlsType to a value matching neither mobile name, so the Horizontal axis
		// branch is the one that runs.
		if (controlsType == "android" || controlsType == "iphone")
		{
		
		if (Input.touchCount > 0) {
		if (Mathf.Abs (Input.GetTouch (0).deltaPosition.x) > 0.5f ) {
				thisTransform.Translate (Vector3.right * speed * 0.2f * Input.GetTouch (0).deltaPosition.x * Time.deltaTime);
			}
		}
		
		
		}
		
		
			else
		{
				// Positive axis input moves along negative local x; with speed 10, full input and
				// a 0.02 s step, that is 0.2 units per step.
				thisTransform.Translate (-Vector3.right * speed * Input.GetAxis ("Horizontal") * Time.deltaTime);
		}
	
	 }
	
	
	
}
