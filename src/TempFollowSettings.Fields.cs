/*
 * Follow settings: the delay and camera size start at 0, and the in, follow and out times start at
 * 1.
 */
using System;
using UnityEngine;

public partial class TempFollowSettings
{
    // pre
    public float delayBeforeFollow = 0;

    public Transform target;

    // start
    public float targetCamSize = 0;

    public Vector3 offset;

    public float inTransitionTime = 1;
    public float followTime = 1;
    public float outTransitionTime = 1;
}
