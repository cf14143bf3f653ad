using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the in-game buttons that react to the pointer itself: a press shrinks the button's
/// graphic holder to pressedScale, a release or the pointer leaving gives it back its size.
/// </summary>
public class CustomButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	public Transform mainButtonHolder;

	public float pressedScale = 0.9f;

	private Vector3 defaultScale;

	protected virtual void Awake()
	{
		this.defaultScale = this.mainButtonHolder.localScale;
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		this.mainButtonHolder.localScale = this.defaultScale * this.pressedScale;
	}

	public virtual void OnPointerUp(PointerEventData eventData)
	{
		this.mainButtonHolder.localScale = this.defaultScale;
	}

	public virtual void OnPointerEnter(PointerEventData eventData)
	{
	}

	public virtual void OnPointerExit(PointerEventData eventData)
	{
		this.mainButtonHolder.localScale = this.defaultScale;
	}
}
