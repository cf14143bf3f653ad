/*
 * Callbacks for when a stickman limb grabs a rigidbody and when it releases.
 */
using UnityEngine;

public interface IGrabListener
{
    void OnGrab(StickmanPhysicsController.GrabLimb grabLimb, Rigidbody connectionRb);
    void OnUngrab(StickmanPhysicsController.GrabLimb grabLimb);
}
