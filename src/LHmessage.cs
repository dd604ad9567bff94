/*
 * Draws a fixed controls hint across a full-width, 40-pixel strip at the bottom of the screen on
 * every GUI pass.
 */
using UnityEngine;
[System.Serializable]
 public class LHmessage : MonoBehaviour {
	public GUISkin GUISkin;
	
	
	 public virtual void OnGUI () {
		GUI.skin = GUISkin;
		GUI.Label(new Rect(0, Screen.height - 40, Screen.width, 40), "Press A/D to move left/right. Click the Left Mouse Button to interact with objects");
	 }
	
	
}
