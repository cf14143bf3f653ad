/*
 * Holds a player layer mask and serialized origin and target transforms.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public LayerMask playerMask;

    [SerializeField]
    private Transform origin;
    [SerializeField]
    private Transform target;
}
