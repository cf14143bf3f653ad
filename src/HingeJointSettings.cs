/*
 * A serializable copy of a HingeJoint's properties that uses Unity's own JointLimits, JointMotor
 * and JointSpring structs.
 */
using UnityEngine;

[System.Serializable]
public struct HingeJointSettings
{
    public Vector3 anchor;
    /// <summary>
    /// Angle, currentForce, currentTorque and velocity mirror HingeJoint values that are read-only
    /// at runtime, so they are kept in the data but hidden from editing.
    /// </summary>
    [HideInInspector]
    public float angle;
    public bool autoConfigureConnectedAnchor;
    public Vector3 axis;
    public float breakForce;
    public float breakTorque;
    public Vector3 connectedAnchor;
    public Rigidbody connectedBody;
    public float connectedMassScale;
    [HideInInspector]
    public Vector3 currentForce;
    [HideInInspector]
    public Vector3 currentTorque;
    public bool enablePreprocessing;
    public bool enableCollision;
    public JointLimits limits;
    public float massScale;
    public JointMotor motor;
    public JointSpring spring;
    public bool useLimits;
    public bool useMotor;
    public bool useSpring;
    [HideInInspector]
    public float velocity;
}
