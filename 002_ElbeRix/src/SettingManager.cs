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
	}

	public void ButtonSetSound()
	{
	}

	public void ButtonMussic()
	{
	}

	public void ButtonSetVibrate()
	{
	}

	public void ButtonRate()
	{
		string appId = MyEscapeURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		Application.OpenURL(appId);
	}

	public void ButtonFeedback()
	{
		Application.OpenURL("mailto:support@studio.example");
	}

	public void ButtonFollowUs()
	{

	}

	public void ButtonPrivacy()
	{
		Application.OpenURL("https://studio.example/privacy-policy");
	}

	private string MyEscapeURL(string url)
	{
		string returnString = "";
		foreach (char character in url)
		{
			if (Uri.IsHexDigit(character))
			{
				returnString += '%' + String.Format("{0:X}", (Convert.ToInt32(character)));
			}
			else
			{
				returnString += character;
			}
		}
		return returnString;
	}

	private int SetSlowMotionImage
	{
		set
		{
			// The fill is level / 4, so level 2 fills 0.5 and the top level 3 fills 0.75.
			this.slowMotionImageFill.fillAmount = (float)GlobalProperties.Instance.MyData.SlowMotionTime / 4f;
		}
	}

	public void IncreaseSlowMotion()
	{
		// Together with the check in ReduceSlowMotion, this keeps the level within 0–3.
		if (GlobalProperties.Instance.MyData.SlowMotionTime >= 3)
			return;

		GlobalProperties.Instance.MyData.SlowMotionTime += 1;
		this.SetSlowMotionImage = 1;
	}

	public void ReduceSlowMotion()
	{
		if (GlobalProperties.Instance.MyData.SlowMotionTime <= 0)
			return;

		GlobalProperties.Instance.MyData.SlowMotionTime -= 1;
		this.SetSlowMotionImage = 1;
	}
}
