/*
 * Holds the string constants for the game's data keys and stunt poses in one static class, so
 * callers share a single spelling. Game Data keys are either whole keys or prefixes ending in an
 * underscore; GameManager builds a PlayerPrefs key from LEVEL_WON_ plus the mode's number. Stunt
 * Data pairs each stunt key with a display name through their shared number, and POSE_LEFT and
 * POSE_RIGHT name the slots for the two stunt buttons.
 */
using UnityEngine;

public static class DataString
{
    #region Game Data

    /// <summary>
    /// Each of these keys holds its own constant name as its text, so the stored text and the field
    /// name can be matched directly.
    /// </summary>
    public const string MONEY = "MONEY";
    public const string RATE = "RATE";
    public const string REMOVE_ADS = "REMOVE_ADS";
    public const string GIFT_BOX = "GIFT_BOX";
    public const string FREE_MONEY_SHOP = "FREE_MONEY_SHOP";
    public const string TURN_GIFT = "TURN_GIFT";
    public const string SOUND = "SOUND";
    public const string MUSIC = "MUSIC";
    public const string VIBRATE = "VIBRATE";
    public const string TIME_REWARD = "TIME_REWARD";
    public const string DAILY_REWARD = "DAILY_REWARD";
    public const string DAILY_REWARD_COLLECTED = "DAILY_REWARD_COLLECTED";
    public const string ACHIEVEMENT = "ACHIEVEMENT";
    public const string SLOW_MOTION_SPEED = "SLOW_MOTION_SPEED";
    public const string SETTING_TIME_ADS = "SETTING_TIME_ADS";
    public const string SETTING_AOA = "SETTING_AOA";

    /// <summary>
    /// These are prefixes ending in an underscore, the same form LEVEL_WON_ takes before a number
    /// is appended to complete the key.
    /// </summary>
    public const string OUTFIT_ITEM_ = "OUTFIT_ITEM_";
    public const string EQUIP_ITEM_ = "EQUIP_ITEM_";
    public const string ABILITY_ = "ABILITY_";

    /// <summary>
    /// The highest level won in a mode, under LEVEL_WON_ + (int)GameType ("LEVEL_WON_1" for running,
    /// "LEVEL_WON_2" for destroy); 0 before the first win.
    /// </summary>
    public const string LEVEL_WON_ = "LEVEL_WON_";

    #endregion

    #region Stunt Data

    /// <summary>
    /// Unlike the Game Data keys, stunt keys are lowercase identifiers ending in a variant digit
    /// counted from 0. POSE_7 and POSE_8 share the base stunt_parachute_ and differ only in the
    /// final 0 or 1.
    /// </summary>
    public const string POSE_1 = "stunt_flip_0";
    public const string POSE_2 = "stunt_stretch_0";
    public const string POSE_3 = "stunt_star_0";
    public const string POSE_4 = "stunt_half_0";
    public const string POSE_5 = "stunt_caterpillar_0";
    public const string POSE_6 = "stunt_ninja_0";
    public const string POSE_7 = "stunt_parachute_0";
    public const string POSE_8 = "stunt_parachute_1";
    public const string POSE_9 = "stunt_rock_0";
    public const string POSE_10 = "stunt_rock_1";
    public const string POSE_11 = "stunt_solider_0";
    public const string POSE_12 = "stunt_solider_1";
    public const string POSE_13 = "stunt_student_0";
    public const string POSE_14 = "stunt_student_1";
    public const string POSE_15 = "stunt_stunned_0";
    public const string POSE_16 = "stunt_superman_0";
    public const string POSE_17 = "stunt_twine_0";
    public const string POSE_18 = "stunt_yoga_0";
    /// <summary>
    /// Display names match the keys by number, and their variants are counted from 1: POSE_8,
    /// stunt_parachute_1, is shown as POSE_NAME_8, Parachute 2.
    /// </summary>
    public const string POSE_NAME_1 = "Flip";
    public const string POSE_NAME_2 = "Strectch";
    public const string POSE_NAME_3 = "Star";
    public const string POSE_NAME_4 = "Half";
    public const string POSE_NAME_5 = "Caterpillar";
    public const string POSE_NAME_6 = "Ninja";
    public const string POSE_NAME_7 = "Parachute 1";
    public const string POSE_NAME_8 = "Parachute 2";
    public const string POSE_NAME_9 = "Rock 1";
    public const string POSE_NAME_10 = "Rock 2";
    public const string POSE_NAME_11 = "Solider 1";
    public const string POSE_NAME_12 = "Solider 2";
    public const string POSE_NAME_13 = "Student 1";
    public const string POSE_NAME_14 = "Student 2";
    public const string POSE_NAME_15 = "Stunned";
    public const string POSE_NAME_16 = "Superman";
    public const string POSE_NAME_17 = "Twine";
    public const string POSE_NAME_18 = "Yoga";

    /// <summary>
    /// The keys of the stunts placed on the left and right stunt buttons ("" for none). A stunt's
    /// purchase state is saved under its own key (POSE_n).
    /// </summary>
    public const string POSE_LEFT = "POSE_LEFT";
    public const string POSE_RIGHT = "POSE_RIGHT";

    #endregion
}
