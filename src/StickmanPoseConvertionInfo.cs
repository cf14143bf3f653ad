/*
 * Serializable struct with a limb name, a relative position and a relative rotation.
 */
using System;
using UnityEngine;

[Serializable]
public struct StickmanPoseConvertionInfo
{
    public string limbName;

    public Vector3 relativePosition;
    public Quaternion relativeRotation;
}
