using UnityEngine;

/// <summary>
/// The dialog that teaches the first shot; it closes once the level is won.
/// </summary>
public class TutorialForShotDialog : MonoBehaviour
{
}
