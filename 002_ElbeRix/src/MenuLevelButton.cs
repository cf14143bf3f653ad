using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level button in a menu group. Separate images and texts exist for the locked, unlocked and
/// completed looks.
/// </summary>
public class MenuLevelButton : MonoBehaviour
{
    public Image unlocked;
    public Image locked;
    public Image completed;
    /// <summary>
    /// Each state image has its own level-number text, so all three texts need the same id.
    /// </summary>
    [SerializeField]
    private Text levelIdTextUnlock;
    [SerializeField]
    private Text levelIdTextLock;
    [SerializeField]
    private Text levelIdTextComplete;
    public MenuLevelButtonsGroup manager;
    public int levelId;
    public int levelType;
    public List<GameObject> iconGuns;

    public void SetData(MenuLevelButtonsGroup menuLevelButtonsGroup, int _levelId, int _levelType, MenuLevelButtonState _state, LevelGunState _gunState)
    {
    }

    public void HandleClick()
    {
    }

    private void SetState(MenuLevelButtonState _state)
    {
    }

    private void SetCompleted()
    {
    }

    private void SetUnlocked()
    {
    }

    private void SetLocked()
    {
    }
}
