using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EffectMoreCoin : MonoBehaviour
{
	/// <summary>
	/// Clears the static instance and destroys every spawned coin, text and anchor object, so none
	/// outlive the effect.
	/// </summary>
	private void OnDestroy()
	{
		EffectMoreCoin.instance = null;
		for (int i = 0; i < this.gameObjects.Count; i++)
		{
			Destroy(this.gameObjects[i]);
		}
	}

	/// <summary>
	/// Same cleanup as OnDestroy, so disabling also removes the spawned objects.
	/// </summary>
	private void OnDisable()
	{
		EffectMoreCoin.instance = null;
		for (int i = 0; i < this.gameObjects.Count; i++)
		{
			Destroy(this.gameObjects[i]);
		}
	}

	private void OnEnable()
	{
		EffectMoreCoin.instance = this;
	}

	/// <summary>
	/// startBalance holds the balance before the add and becomes the starting value of the coin counter,
	/// which counts up to the new balance; the text counts the gain up from 0.
	/// </summary>
	public void MoreMoney(int value)
	{
		int startBalance = GameData.instance.money;
		// The balance is saved first (GameData's setter saves it), so the shop display that
		// refreshes when the counters end shows the new amount.
		GameData.instance.money += value;
		// Both coroutines run at the same time. Each calls RefreshShopMoney when it ends, so
		// manager.Money runs twice for each MoreMoney call.
		base.StartCoroutine(this.Effect(startBalance, startBalance + value));
		base.StartCoroutine(this.Text(0, value));
	}

	private IEnumerator Effect(int startValue, int value)
	{
		GameObject coinObj = UnityEngine.Object.Instantiate<GameObject>(this.coin, this.rect.position, this.rect.rotation);
		RectTransform rectCoinObj = coinObj.GetComponent<RectTransform>();
		this.gameObjects.Add(coinObj);
		rectCoinObj.SetParent(this.rect);
		rectCoinObj.localPosition = new Vector3(0f, 0f, 0f);
		rectCoinObj.transform.localPosition = new Vector2(0f, 0f);
		// Counts up by one every 0.01 s until startValue equals value. A start of 5 and a value of
		// 20 takes 15 steps, at least 0.15 s.
		while (startValue != value)
		{
			yield return new WaitForSeconds(0.01f);
			startValue++;
		}
		this.RefreshShopMoney();
	}

	private void RefreshShopMoney()
	{
		if (this.manager != null)
		{
			this.manager.Money(true, true, 0);
		}
	}

	private IEnumerator Text(int startValue, int value)
	{
		GameObject textObj = new GameObject();
		GameObject anchor = new GameObject();
		RectTransform anchorTransform = anchor.AddComponent<RectTransform>();
		Text text = textObj.AddComponent<Text>();
		MoreCoinText moreCoinText = textObj.AddComponent<MoreCoinText>();
		Vector3[] corners = new Vector3[4];
		this.rect.GetWorldCorners(corners);
		Vector3 anchorPosition = corners[3];
		anchorTransform.SetParent(this.rect);
		anchorTransform.rotation = this.rect.rotation;
		anchorTransform.position = anchorPosition;
		// The anchor sits sizeDelta.y + 50 above the rect's local origin. Its world position
		// becomes the text start and touchY.
		anchorTransform.localPosition = new Vector2(0f, anchorTransform.sizeDelta.y + 50f);
		anchorTransform.pivot = new Vector2(0.5f, 0.5f);
		anchorPosition = anchorTransform.position;
		this.gameObjects.Add(anchor);
		text.rectTransform.SetParent(this.rect);
		text.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
		text.rectTransform.sizeDelta = new Vector2(0f, 0f);
		text.transform.localScale = new Vector3(1f, 1f, 1f);
		// Loaded by path from Resources, so the font asset must sit under a Resources folder.
		text.font = Resources.Load<Font>("Font/ITC Benguiat Bold");
		text.fontSize = 61;
		text.rectTransform.anchorMin = new Vector2(1f, 1f);
		text.rectTransform.anchorMax = new Vector2(1f, 1f);
		text.rectTransform.pivot = new Vector3(0f, 0.5f, 0f);
		text.raycastTarget = false;
		text.horizontalOverflow = HorizontalWrapMode.Wrap;
		this.gameObjects.Add(textObj);
		moreCoinText.touchY = anchorPosition.y;
		textObj.transform.position = anchorPosition;
		// The text starts 100 units above the anchor point.
		textObj.transform.localPosition = new Vector2(textObj.transform.localPosition.x, textObj.transform.localPosition.y + 100f);
		while (startValue != value)
		{
			startValue++;
			// Font size drops by 8 each step from 61: 53, 45, 37 and so on, down to 0.
			text.fontSize = Mathf.Max(text.fontSize - 8, 0);
			text.text = "+$" + startValue;
			yield return new WaitForSeconds(0.01f);
		}
		this.RefreshShopMoney();
	}

	public static EffectMoreCoin instance;

	[SerializeField]
	private ShopManager manager;

	[SerializeField]
	private RectTransform rect;

	[SerializeField]
	private GameObject coin;

	private List<GameObject> gameObjects = new List<GameObject>();
}
