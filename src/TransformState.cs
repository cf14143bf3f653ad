/*
 * Serializable local position, rotation and scale that Apply writes onto the passed transform,
 * relative to its parent.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformState
{
    public Vector3 localPosition;

    public Vector3 localScale;

    public Quaternion localRotation;

    public void Apply(Transform t)
    {
        t.localPosition = this.localPosition;
        t.localRotation = this.localRotation;
        t.localScale = this.localScale;
    }
}
