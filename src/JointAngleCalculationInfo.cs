/*
 * Groups a hinge joint, its target transform, three starting rotations and an angle offset into
 * one value for computing joint angles.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000138")]
public struct JointAngleCalculationInfo
{
    [Token(Token = "0x40005BE")]
    [FieldOffset(Offset = "0x0")]
    public Quaternion startJointRotation;
    [Token(Token = "0x40005BF")]
    [FieldOffset(Offset = "0x10")]
    public Quaternion startTargetRotation;
    [Token(Token = "0x40005C0")]
    [FieldOffset(Offset = "0x20")]
    public Quaternion startTargetLocalRotation;
    /// <summary>
    /// Copies of this struct get their own rotations and angle, but joint and targetTransform are
    /// references, so every copy still points at the same Unity objects.
    /// </summary>
    [Token(Token = "0x40005C1")]
    [FieldOffset(Offset = "0x30")]
    public HingeJoint joint;
    [Token(Token = "0x40005C2")]
    [FieldOffset(Offset = "0x38")]
    public Transform targetTransform;
    [Token(Token = "0x40005C3")]
    [FieldOffset(Offset = "0x40")]
    public float worldAngleToZeroAngle;
}
