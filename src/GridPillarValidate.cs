/*
 * A component that also runs in edit mode and holds references to a sprite renderer and a box
 * collider.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GridPillarValidate : MonoBehaviour
{
	[SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private BoxCollider col;
}
