using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameInfoBar : MonoBehaviour
{
	/// <summary>
	/// Public, so Unity serializes it and it is assigned in the inspector.
	/// </summary>
	public Text levelInfoText;

	/// <summary>
	/// The bar swells and shrinks back once when a life is lost.
	/// </summary>
	public void PlayLifesReductionAnimation()
	{
		base.transform.DOKill(true);
		base.transform.DOPunchScale(Vector3.one * 0.2f, 0.4f, 10, 1f);
	}

	public void SetLevelInfo(string levelInfo)
	{
		this.levelInfoText.text = levelInfo;
	}
}
