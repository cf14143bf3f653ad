/*
 * Positions and orients the direction arrow; only arrowObject is moved or rotated by these
 * methods.
 */
using UnityEngine;

/// <summary>
/// This script handles the rendering of indications concerning the direction the player has to follow to complete levels.
/// </summary>
public class RunJumpDirectionArrow : MonoBehaviour
{
    // Direction arrow 3d object.
    public Transform arrowObject;
    // Direction arrow in tutorial display 3d object.
    public Transform arrowObjectTutorial;
    // Direction to target arrow.
    public Transform arrowObjectTarget;

    // Activate the direction arrows.
    public void ActivateArrow(bool activate)
    {

    }

    // Set the position of the direction arrow.
    public void SetArrowPosition(Vector3 position)
    {
        this.arrowObject.position = position;
    }

    // Set the direction of the direction arrow.
    public void SetArrowDirection(Vector3 direction)
    {
        // Flattening to the horizontal plane keeps the arrow from tilting up or down; for example
        // (0, 5, 1) becomes (0, 0, 1).
        direction.y = 0f;
        this.arrowObject.localEulerAngles = new Vector3(this.arrowObject.localEulerAngles.x, 0f, this.arrowObject.localEulerAngles.z);
        // Yaw is reset first so repeated calls don't accumulate. The two local rotations together
        // turn the arrow's own +X axis toward the flattened direction.
        this.arrowObject.rotation *= Quaternion.FromToRotation(-Vector3.right, direction.normalized);
        this.arrowObject.rotation *= Quaternion.AngleAxis(180f, Vector3.up);
    }
}
