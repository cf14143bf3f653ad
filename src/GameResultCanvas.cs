/*
 * Shows the end-of-level result. It picks one of four groups by game type and result, writes the
 * level reward into both reward texts and fades the chosen group in. FadeAlpha sets every Graphic
 * under a root to a start alpha and cross-fades it, skipping the listed renderers.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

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

	public void FadeAlpha(bool inOrOut, [Optional] GameObject targetRoot)
	{
		// With no targetRoot, the whole canvas fades.
		GameObject root = (targetRoot != null) ? targetRoot : base.gameObject;
		foreach (Graphic graphic in root.GetComponentsInChildren<Graphic>())
		{
			if (Array.IndexOf(this.fadeExceptions, graphic.canvasRenderer) >= 0)
			{
				continue;
			}
			// The alpha is forced to the start value first, so the fade runs from 0 to 1 (in) or
			// from 1 to 0 (out), over 0.3 s and ignoring time scale.
			graphic.canvasRenderer.SetAlpha(inOrOut ? 0f : 1f);
			graphic.CrossFadeAlpha(inOrOut ? 1f : 0f, 0.3f, true);
		}
	}

	/// <summary>
	/// Shows the win or lose group of that game type, the win group with the level's reward
	/// (GameControllerBase.levelReward).
	/// </summary>
	public void ShowGameResult(GameResult result, GameType type)
	{
		// All four groups are hidden first so that only the chosen one stays visible.
		this.killerWinGroup.SetActive(false);
		this.killerLoseGroup.SetActive(false);
		this.parkourWinGroup.SetActive(false);
		this.parkourLoseGroup.SetActive(false);
		// Any type other than killer_Destroy uses the parkour groups.
		GameObject group = (type == GameType.killer_Destroy) ? ((result == GameResult.win) ? this.killerWinGroup : this.killerLoseGroup) : ((result == GameResult.win) ? this.parkourWinGroup : this.parkourLoseGroup);
		group.SetActive(true);
		string reward = this.GetFormatedDigit(GameControllerBase.instance.levelReward, ".");
		this.parkourWinRewardText.text = reward;
		this.killerWinRewardText.text = reward;
		// This runs after SetActive because GetComponentsInChildren skips inactive objects by
		// default.
		this.FadeAlpha(true, group);
	}

	/// <summary>
	/// The reward with its thousands grouped by separator: 12500 is "12.500".
	/// </summary>
	private string GetFormatedDigit(int reward, string separator = ".")
	{
		// For example, 1234567 becomes "1,234,567" and then "1.234.567".
		return reward.ToString("N0", CultureInfo.InvariantCulture).Replace(",", separator);
	}
}
