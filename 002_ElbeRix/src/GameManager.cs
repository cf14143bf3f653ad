using UnityEngine;

/// <summary>
/// Gameplay durumlarının tutulduğu enum
/// </summary>
public enum GameState { before_start, starting_motion, gameplay, after_gameplay }

/// <summary>
/// Gameplay'de oynama stili tipi enum
/// </summary>
public enum GameType { none, parkour_Running, killer_Destroy }

/// <summary>
/// Gameplay Sonucu tipi enum
/// </summary>
public enum GameResult { none, win, lose }

/// <summary>
/// Gameplay state değiştiğinde metodlara ulaşabilmek için
/// </summary>
public enum GameEvent { on_initialization, on_start_motion, on_start_gameplay, on_end_gameplay, on_restart }
