/*
 * Settings for one effect spawned by LHeffect: the prefab, an optional spawn transform and a
 * lifetime in seconds.
 */
using UnityEngine;
[System.Serializable]
 public class LHeffects {
	public Transform effect;
	public Transform createAt;
	public float removeAfter = 2;
}
