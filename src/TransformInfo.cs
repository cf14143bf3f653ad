/*
 * A serializable copy of a transform's local position, rotation and scale, which Apply writes onto
 * the given transform.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformInfo
{
    public Vector3 localPosition;

    public Vector3 localScale;

    public Quaternion localRotation;

    public void Apply(Transform target)
    {
        target.localPosition = this.localPosition;
        target.localRotation = this.localRotation;
        target.localScale = this.localScale;
    }
}
