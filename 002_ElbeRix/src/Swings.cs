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
    }

    public void ActivateSwings(bool activate)
    {
    }

    public void LevelReset()
    {
    }

    public void ActivateCameraViewOnParkourLevel9()
    {
    }
}
