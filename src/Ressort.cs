/*
 * Stores a hinge joint reference with two delay values, a motor force, a motor velocity and an
 * activated flag, all public fields.
 */
using UnityEngine;

public class Ressort : MonoBehaviour
{
    public HingeJoint platformJoint;

    public float ressortDelay;

    public float springResetDelay;

    public float motorForce;

    public float motorVelocity;

    public bool activated;

}
