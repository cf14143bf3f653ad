using UnityEngine;

/// <summary>
/// Declares a MonoBehaviour with no fields or methods of its own.
/// </summary>
public class RemoveAdsPopup : MonoBehaviour
{
}
