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

	public void SetStunt(string stunt)
	{
	}

	public void SetStuntIcon(Sprite sprite)
	{
	}

	public void ActivateButton(bool activate)
	{
	}

	public void OnPointerDown()
	{
	}
}
