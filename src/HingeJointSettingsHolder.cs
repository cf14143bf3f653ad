/*
 * An asset, created from the Assets menu, that holds the same hinge-joint fields as
 * HingeJointSettings, so joint setups can be shared between objects. The hidden fields mirror
 * HingeJoint's read-only runtime values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "HingeJointSettings", menuName = "HingeJointSettings")]
public class HingeJointSettingsHolder : ScriptableObject
{
    public Vector3 anchor;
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
    /// <summary>
    /// Limits, motor and spring use the project's own struct types here instead of Unity's joint
    /// structs, unlike HingeJointSettings.
    /// </summary>
    public JointLimitsStruct limits;
    public float massScale;
    public JointMotorStruct motor;
    public JointSpringStruct spring;
    public bool useLimits;
    public bool useMotor;
    public bool useSpring;
    [HideInInspector]
    public float velocity;
}
