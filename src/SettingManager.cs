/*
 * Shows the sound, music and vibration settings from GameData as on or off sprites and lets the
 * player toggle them, and shows and adjusts a slow-motion level as an image fill. OnEnable redraws
 * every sprite and the fill from GameData, so the panel matches the stored values each time it
 * opens. Sound and music toggles also pass the new state to SoundManager, while vibration is only
 * stored.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour
{
	[SerializeField]
	private Image buttonSound;
	[SerializeField]
	private Image buttonVibrate;
	[SerializeField]
	private Image buttonMusic;
	[SerializeField]
	private Sprite onSound;
	[SerializeField]
	private Sprite offSound;
	[SerializeField]
	private Sprite onVibrate;
	[SerializeField]
	private Sprite offVibrate;
	[SerializeField]
	private Sprite onMusic;
	[SerializeField]
	private Sprite offMusic;


	[SerializeField]
	private UnityEngine.UI.Image slowMotionImageFill;

	private void OnEnable()
	{
		this.buttonSound.sprite = GameData.instance.sound == 1 ? this.onSound : this.offSound;
		this.buttonMusic.sprite = GameData.instance.music == 1 ? this.onMusic : this.offMusic;
		this.buttonVibrate.sprite = GameData.instance.vibrate == 1 ? this.onVibrate : this.offVibrate;
		this.SetSlowMotionImage = 1;
	}

	public void ButtonSetSound()
	{
		// Any stored value other than 1 counts as off and toggles to 1, so the flag always ends as
		// 0 or 1.
		GameData.instance.sound = GameData.instance.sound == 1 ? 0 : 1;
		this.buttonSound.sprite = GameData.instance.sound == 1 ? this.onSound : this.offSound;
		SoundManager.Instance.setSound(GameData.instance.sound == 1);
	}

	public void ButtonMussic()
	{
		GameData.instance.music = GameData.instance.music == 1 ? 0 : 1;
		this.buttonMusic.sprite = GameData.instance.music == 1 ? this.onMusic : this.offMusic;
		SoundManager.Instance.setMusic(GameData.instance.music == 1);
	}

	public void ButtonSetVibrate()
	{
		GameData.instance.vibrate = GameData.instance.vibrate == 1 ? 0 : 1;
		this.buttonVibrate.sprite = GameData.instance.vibrate == 1 ? this.onVibrate : this.offVibrate;
	}

	public void ButtonRate()
	{
		// The store page needs the app identifier with any whitespace escaped.
		Application.OpenURL(MyEscapeURL("https://play.google.com/store/apps/details?id=" + Application.identifier));
	}

	public void ButtonFeedback()
	{
		Application.OpenURL("mailto:support@studio.example");
	}

	public void ButtonFollowUs()
	{
		Application.OpenURL(ConfigGame.FollowUs_full);
	}

	public void ButtonPrivacy()
	{
		Application.OpenURL("https://studio.example/privacy-policy");
	}

	/// <summary>
	/// Replaces each whitespace character with % and at least two uppercase hex digits of its code,
	/// so a space becomes "%20". Every other character passes through unchanged.
	/// </summary>
	private string MyEscapeURL(string url)
	{
		string returnString = "";
		foreach (char character in url)
		{
			if (char.IsWhiteSpace(character))
			{
				returnString += '%' + String.Format("{0:X2}", (Convert.ToInt32(character)));
			}
			else
			{
				returnString += character;
			}
		}
		return returnString;
	}

	/// <summary>
	/// The assigned value is ignored. The setter reads the level from GameData, so callers assign 1
	/// only to trigger a redraw.
	/// </summary>
	private int SetSlowMotionImage
	{
		set
		{
			// The fill is level / 4, so level 2 fills 0.5 and the top level 3 fills 0.75.
			this.slowMotionImageFill.fillAmount = (float)GameData.instance.slowMotionSpeed / 4f;
		}
	}

	public void IncreaseSlowMotion()
	{
		// Together with the check in ReduceSlowMotion, this keeps the level within 0–3.
		if (GameData.instance.slowMotionSpeed >= 3)
			return;

		GameData.instance.slowMotionSpeed += 1;
		this.SetSlowMotionImage = 1;
	}

	public void ReduceSlowMotion()
	{
		if (GameData.instance.slowMotionSpeed <= 0)
			return;

		GameData.instance.slowMotionSpeed -= 1;
		this.SetSlowMotionImage = 1;
	}
}
