/*
 * Spins the blade around its local Z axis while it is in use; the IMapElement methods switch
 * isUsed on and off.
 */
using UnityEngine;

/// <summary>
/// This script is used for rotating blades removing the discs (a special type of death elements) in level 157.
/// It just handle the rotation of the blade and forwards level element informations as well as moving information to the discs.
/// </summary>
public class RotatingBlade : MonoBehaviour, IMapElement
{
    // Colliders which define if colliding blades touch the ground or a wall.
    public Collider[] razorsColliders;
    // Rigibodies of razors (needed to remove joints forces).
    public Rigidbody[] razorsRb;
    // Rotation speed of the blade.
    public float rotationSpeed;

    // Is the element used ?
    private bool isUsed = false;

    // Is used ?
    public bool IsUsed()
    {
        return isUsed;
    }

    // Start using the element.
    public void StartUse()
    {
        isUsed = true;
    }

    // Stop using the element.
    public void StopUse()
    {
        isUsed = false;
    }

    void Awake()
    {

    }

    // Set rigidbody to kinematic (otherwise it is impossible to rotate them since their linked with joints).
    private void FixedUpdate()
    {
        foreach (Rigidbody rb in this.razorsRb)
        {
            // This runs every physics step whether or not the blade is in use, so the razors are
            // kept kinematic even if other code clears the flag.
            rb.isKinematic = true;
        }
        if (isUsed)
        {
            // rotationSpeed is in degrees per second; at 90 with a 0.02 s fixed step, the blade
            // turns 1.8 degrees per step.
            transform.Rotate(0f, 0f, this.rotationSpeed * Time.fixedDeltaTime);
        }
    }
}
