using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a separate win and lose group for each game type, killer and parkour.
/// </summary>
public class GameResultCanvas : MonoBehaviour
{
	public GameObject killerWinGroup;

	public GameObject killerLoseGroup;

	public GameObject parkourWinGroup;

	public GameObject parkourLoseGroup;

	public TooHardPopup tooHardPopup;

	public GiftBoxPopup giftBoxPopup;

	public Text parkourWinRewardText;

	public Text killerWinRewardText;

	public GameObject parkourNextLevelButton;

	public GameObject killerNextLevelButton;

	public GameObject parkourSkipButton;

	public GameObject killerSkipButton;

	public NextModePopup nextModePopup;

	[Header("Any object with CanvasRenderer component will be excluded from FadeState")]
	public CanvasRenderer[] fadeExceptions;

	/// <summary>
	/// targetRoot is [Optional] with no default value, so C# callers that leave it out pass null.
	/// </summary>
	public void FadeAlpha(bool inOrOut, [Optional] GameObject targetRoot)
	{
	}

	public void ShowGameResult(GameResult result, GameType type)
	{
	}

	private string GetFormatedDigit(int reward, string separator = ".")
	{
		return null;
	}
}
