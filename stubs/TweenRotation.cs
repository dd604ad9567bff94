// Stand-in for the rotation tween of an outside UI package that no registry serves: while enabled
// it turns its transform from `from` to `to` (Euler angles) over `duration` seconds.
using System;
using UnityEngine;

public class TweenRotation : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.rotation = Quaternion.Euler(from + (to - from) * Math.Min(elapsed / duration, 1));
    }
}
