/*
 * Runs a popup that either opens the outfit screen (yes) or plays the next mode as otp (no). It
 * scales in and turns on the running objects in Awake, so this happens once per instance and not
 * again on re-enable. Both buttons scale the popup out and turn off the destroy objects.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class NextModePopup : MonoBehaviour
{
	private void Awake()
	{
		this.ScalePopup(true);
		if (this.running != null)
		{
			foreach (GameObject runningObject in this.running)
			{
				runningObject.SetActive(true);
			}
		}
	}

	public void ScalePopup(bool inOrOut)
	{
		float endValue = (!inOrOut) ? 0 : 1;
		base.transform.DOScale(endValue, 0.2f).SetUpdate(true);
	}

	public void ButtonYes()
	{
		// The top bar is given a new empty transform as its target button.
		TopBar.Instance.targetButton = new GameObject().transform;
		GameManager.Instance.ShowOutfit();
		this.ScalePopup(false);
		if (this.running != null)
		{
			foreach (GameObject destroyObject in this.destroy)
			{
				destroyObject.SetActive(false);
			}
		}
	}

	public void ButtonNo()
	{
		GameManager.Instance.PlayNextMode(GameData.Mode.otp);
		this.ScalePopup(false);
		if (this.running != null)
		{
			foreach (GameObject destroyObject in this.destroy)
			{
				destroyObject.SetActive(false);
			}
		}
	}

	[SerializeField]
	private List<GameObject> running;

	[SerializeField]
	private List<GameObject> destroy;
}
