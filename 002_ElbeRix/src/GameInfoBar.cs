using UnityEngine;
using UnityEngine.UI;

public class GameInfoBar : MonoBehaviour
{
	/// <summary>
	/// Public, so Unity serializes it and it is assigned in the inspector.
	/// </summary>
	public Text levelInfoText;

	public void PlayLifesReductionAnimation()
	{
	}

	public void SetLevelInfo(string levelInfo)
	{
	}
}
