using UnityEngine;
using UnityEngine.UI;

public class InGameStuntButton : MonoBehaviour
{
	public Image stuntIconImage;

	public Image tutorialIconImage;

	/// <summary>
	/// The backing field is serialized, so a value set in the editor is kept. The setter is
	/// protected, so other classes can only read it.
	/// </summary>
	[SerializeField]
	private string _currentStunt;

	public string currentStunt
	{
		get
		{
			return _currentStunt;
		}
		protected set
		{
			_currentStunt = value;
		}
	}

	/// <summary>
	/// The button shows only while a stunt is placed on it ("" or null: none).
	/// </summary>
	public void SetStunt(string stunt)
	{
		this.currentStunt = stunt;
		this.ActivateButton(!string.IsNullOrEmpty(stunt));
	}

	public void SetStuntIcon(Sprite sprite)
	{
		this.stuntIconImage.sprite = sprite;
	}

	public void ActivateButton(bool activate)
	{
		base.gameObject.SetActive(activate);
	}

	/// <summary>
	/// The player performs the stunt placed on this button.
	/// </summary>
	public void OnPointerDown()
	{
		GameControllerBase.instance.stickmanPlayer.ActivateStunt(this.currentStunt);
	}
}
