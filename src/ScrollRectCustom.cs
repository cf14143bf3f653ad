/*
 * Reorders groupButtons entries while a ScrollRect moves vertically, parking entries at the
 * recycle transform's sibling index and returning others to the index recorded in Awake. The
 * counter currentContent picks which entries are resized and swapped; it rises when child 0 passes
 * above the scroll rect and falls when child 2 passes below. OnDisable repeats the Initialize loop
 * and clears its run-once flag.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class ScrollRectCustom : MonoBehaviour
{
	public ScrollRect scrollRect;
	public RectTransform contentRoot;

	[HideInInspector]
	public RectTransform target;

	private RectTransform upper;
	private RectTransform lower;

	public List<GameObject> groupButtons;

	private float maxPositionY;
	private int currentContent;
	private int saveContent;
	private int screenContentValue;
	private float objectContent;
	private float top, bottom;

	[SerializeField]
	private Transform recycle;

	private Dictionary<GameObject, int> dictionarySibling;

	private bool initialize;

	private void Awake()
	{
		// Children 0 and 2 are the markers tested in UpdateContentGroup; child 0's height is the
		// row height.
		this.upper = (this.transform.GetChild(0) as RectTransform);
		this.lower = (this.transform.GetChild(2) as RectTransform);
		this.objectContent = this.upper.sizeDelta.y;

		this.saveContent = this.transform.childCount - 1;
		// With 7 children and 100-unit rows: saveContent 6, maxPositionY 100*(6-4)=200.
		this.maxPositionY = this.objectContent * (this.saveContent - 4);
		
		this.dictionarySibling = new Dictionary<GameObject, int>();
		foreach (GameObject go in this.groupButtons)
		{
			// Add throws if groupButtons holds the same object twice.
			this.dictionarySibling.Add(go, go.transform.GetSiblingIndex());
		}
	}

	public void Initialize()
	{
		if (this.initialize)
		{
			return;
		}
		int buttonsAfterFirst = this.groupButtons.Count - 1;
		for (int i = 0; i < buttonsAfterFirst; i++)
		{
			// Entries from index 1 on are parked while entries counted down from saveContent-1 are
			// restored; with saveContent 6, i=0 parks entry 1 and restores entry 5.
			this.groupButtons[i + 1].transform.SetSiblingIndex(this.recycle.GetSiblingIndex());
			this.screenContentValue = (this.saveContent - 1) - i;
			this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.dictionarySibling[this.groupButtons[this.screenContentValue]]);
		}
		this.initialize = true;
	}

	private void OnEnable()
	{
		this.Update();
	}

	private void OnDisable()
	{
		int buttonsAfterFirst = this.groupButtons.Count - 1;
		for (int i = 0; i < buttonsAfterFirst; i++)
		{
			this.groupButtons[i + 1].transform.SetSiblingIndex(this.recycle.GetSiblingIndex());
			this.screenContentValue = (this.saveContent - 1) - i;
			this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.dictionarySibling[this.groupButtons[this.screenContentValue]]);
		}
		this.initialize = false;
	}

	private void Update()
	{
		// With row 100 and maxPositionY 200: top 0 and bottom 250, the heights given to two
		// entries.
		this.top = this.maxPositionY - (this.objectContent * 2);
		this.bottom = this.maxPositionY + (this.objectContent * 0.5f);

		// At rest nothing is resized or swapped; OnEnable forces one pass.
		if (0f < scrollRect.velocity.y)
		{
			this.UpdateContentGroup();
		}
		else if (0f > scrollRect.velocity.y)
		{
			this.UpdateContentGroup();
		}
	}

	private void UpdateContentGroup()
	{
		// Both setters index from currentContent before it changes below.
		this.SizeUpper = this.top;
		this.SizeLower = this.bottom;

		if (0f < scrollRect.velocity.y)
		{
			if (this.upper.transform.position.y > scrollRect.transform.position.y)
			{
				// One step up: with saveContent 6, currentContent going from 0 to 1 parks entry 5
				// and restores entry 4.
				++this.currentContent;
				this.screenContentValue = (this.saveContent - 1) - (this.currentContent - 1);
				this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.recycle.GetSiblingIndex());
				this.screenContentValue = (this.saveContent - 1) - this.currentContent;
				this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.dictionarySibling[this.groupButtons[this.screenContentValue]]);
			}
		}
		else if (0f > scrollRect.velocity.y)
		{
			if (this.lower.transform.position.y < scrollRect.transform.position.y)
			{
				// The inverse step: currentContent going from 1 to 0 parks entry 4 and restores
				// entry 5.
				--this.currentContent;
				this.screenContentValue = (this.saveContent - 2) - this.currentContent;
				this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.recycle.GetSiblingIndex());
				this.screenContentValue = (this.saveContent - 2) - (this.currentContent - 1);
				this.groupButtons[this.screenContentValue].transform.SetSiblingIndex(this.dictionarySibling[this.groupButtons[this.screenContentValue]]);
			}
		}
	}

	private float SizeUpper
	{
		set
		{
			// Entry 5 when saveContent is 6 and currentContent 0; SizeLower sizes entry 4.
			this.screenContentValue = (this.saveContent - 1) - this.currentContent;
			(this.groupButtons[this.screenContentValue].transform as RectTransform).sizeDelta = new Vector2(0f, value);
		}
	}

	private float SizeLower
	{
		set
		{
			this.screenContentValue = (this.saveContent - 2) - this.currentContent;
			(this.groupButtons[this.screenContentValue].transform as RectTransform).sizeDelta = new Vector2(0f, value);
		}
	}
}
