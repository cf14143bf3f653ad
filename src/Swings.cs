/*
 * Switches a set of rigidbody swing pieces between frozen and physics-driven, and restores them
 * for a level reset. Start records each piece's local transform, and LevelReset puts those back,
 * clears velocities and freezes the pieces, so LevelReset needs Start to have run first.
 */
using UnityEngine;
using UnityEngine.Events;

public class Swings : MonoBehaviour
{
    public Rigidbody[] swingsPieces;

    public UnityEvent onActivateEvent;

    /// <summary>
    /// HideInInspector keeps this serialized, so values stored in the scene or prefab still load.
    /// </summary>
    [HideInInspector]
    public TransformInfo[] swingsPiecesInfo;

    private void Start()
    {
        // Start fills this array afresh, index-matched to swingsPieces, replacing any stored
        // entries.
        this.swingsPiecesInfo = new TransformInfo[this.swingsPieces.Length];
        for (int i = 0; i < this.swingsPieces.Length; i++)
        {
            Transform t = this.swingsPieces[i].transform;
            this.swingsPiecesInfo[i] = new TransformInfo { localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale };
        }
    }

    public void ActivateSwings(bool activate)
    {
        foreach (Rigidbody rb in this.swingsPieces)
        {
            // Kinematic pieces ignore forces, so inactive swings hold still.
            rb.isKinematic = !activate;
        }
        if (activate)
        {
            this.onActivateEvent.Invoke();
        }
    }

    public void LevelReset()
    {
        for (int i = 0; i < this.swingsPieces.Length; i++)
        {
            this.swingsPiecesInfo[i].Apply(this.swingsPieces[i].transform);
            // Clearing velocity keeps a restored piece from carrying old motion once it is
            // reactivated.
            this.swingsPieces[i].velocity = Vector3.zero;
            this.swingsPieces[i].angularVelocity = Vector3.zero;
        }
        this.ActivateSwings(false);
    }

    public void ActivateCameraViewOnParkourLevel9()
    {
    }
}
