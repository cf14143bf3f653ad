/*
 * Keeps a reference to a Ressort component and a layer mask, both as public serialized fields.
 */
using UnityEngine;

public class RessortPlatform : MonoBehaviour
{
    public Ressort ressortRoot;

    public LayerMask playerMask;

}
