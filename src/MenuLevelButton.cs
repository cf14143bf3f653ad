/*
 * One level button in the menu's level list. SetData() reads the player's progress for the
 * button's mode from PlayerPrefs and the gun flag from the game config. The five-argument SetData
 * then stores the button's group, id and mode, writes the number into all three labels and shows
 * only one of the completed, unlocked or locked images. HandleClick ignores locked buttons and
 * passes the id and mode of the others to the MenuLevelButtonsGroup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuLevelButton : MonoBehaviour
{
    public Image unlocked;
    public Image locked;
    public Image completed;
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
    /// <summary>
    /// The level this button shows (startLevel); set by its cell view before SetData().
    /// </summary>
    public DataLevel dataLevel;
    /// <summary>
    /// Written only by SetState and read by HandleClick to block locked levels.
    /// </summary>
    private MenuLevelButtonState state;

    /// <summary>
    /// Shows dataLevel's level: completed when its mode's won levels reach it, unlocked when it is
    /// the next one, locked beyond; the gun icons when GamePlayConfig.useGun says so (running levels).
    /// </summary>
    public void SetData()
    {
        int id = dataLevel.startLevel;
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh save level 1 is unlocked
        // and every other level is locked; with 4 won, levels 1 to 4 show completed, 5 unlocked, 6
        // and up locked.
        int levelsWon = PlayerPrefs.GetInt(DataString.LEVEL_WON_ + levelType);
        MenuLevelButtonState buttonState = (id <= levelsWon) ? MenuLevelButtonState.completed : ((id == levelsWon + 1) ? MenuLevelButtonState.unlocked : MenuLevelButtonState.locked);
        List<LevelGunState> useGun = GameConfig.instance.gamePlayConfig.useGun;
        // The gun list is 0-based, so level 1 reads useGun[0]; levels past the list's end and
        // every other mode get none.
        LevelGunState gunState = (levelType == (int)GameType.parkour_Running && id <= useGun.Count) ? useGun[id - 1] : LevelGunState.none;
        SetData(manager, id, levelType, buttonState, gunState);
    }

    public void SetData(MenuLevelButtonsGroup menuLevelButtonsGroup, int _levelId, int _levelType, MenuLevelButtonState _state, LevelGunState _gunState)
    {
        manager = menuLevelButtonsGroup;
        levelId = _levelId;
        levelType = _levelType;
        levelIdTextUnlock.text = _levelId.ToString();
        levelIdTextLock.text = _levelId.ToString();
        levelIdTextComplete.text = _levelId.ToString();
        SetState(_state);
        foreach (GameObject iconGun in iconGuns)
        {
            // All gun icons share one flag, so they show or hide together.
            iconGun.SetActive(_gunState == LevelGunState.useGun);
        }
    }

    public void HandleClick()
    {
        // Locked levels cannot be started from this button.
        if (state == MenuLevelButtonState.locked)
        {
            return;
        }
        manager.HandleButtonClick(levelId, levelType);
    }

    private void SetState(MenuLevelButtonState _state)
    {
        state = _state;
        // Any state other than completed or unlocked falls through to the locked look.
        switch (_state)
        {
            case MenuLevelButtonState.completed:
                SetCompleted();
                break;
            case MenuLevelButtonState.unlocked:
                SetUnlocked();
                break;
            default:
                SetLocked();
                break;
        }
    }

    private void SetCompleted()
    {
        completed.gameObject.SetActive(true);
        unlocked.gameObject.SetActive(false);
        locked.gameObject.SetActive(false);
    }

    private void SetUnlocked()
    {
        completed.gameObject.SetActive(false);
        unlocked.gameObject.SetActive(true);
        locked.gameObject.SetActive(false);
    }

    private void SetLocked()
    {
        completed.gameObject.SetActive(false);
        unlocked.gameObject.SetActive(false);
        locked.gameObject.SetActive(true);
    }
}
