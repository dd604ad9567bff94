/*
 * A lock subtype whose instance requiredToolIndex hides LHlock's static one.
 */
using UnityEngine;
[System.Serializable]
 public class LHsafeLock : LHlock {
	public new int requiredToolIndex;
}
