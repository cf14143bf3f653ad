using UnityEngine;

/// <summary>
/// The black panel over a level; it is hidden again once the level is won.
/// </summary>
public class BlackPanel : MonoBehaviour
{
}
