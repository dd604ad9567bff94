/*
 * A lock subtype whose own static requiredToolIndex hides LHlock's.
 */
using UnityEngine;
[System.Serializable]
 public class LHpanelLock : LHlock {
	public static new int requiredToolIndex;
}
