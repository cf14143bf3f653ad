/*
 * Serializable pair of animation names, one for motion and one for hinge joints.
 */
using System;
using UnityEngine;

[Serializable]
public class SPAClip
{
    public string motionAnimationName;
    public string hingeJointAnimationName;
}
