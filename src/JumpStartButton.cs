/*
 * Charges a jump while held: a press shows the direction arrow and starts progress at zero, Update
 * raises it and fills the force bar, and a release or passing 100 sends the progress to
 * InputManager's jump event. State goes none, pressed, released; presses are ignored until it is
 * set back to none.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JumpStartButton : CustomButton
{
	[HideInInspector]
	private float jumpProgress;

	public float progressRaiseSpeed;

	public JumpDirectionArrow jumpDirectionArrow;

	public Image forceBarImage;

	private Image forceBarBackground;

	private Color color;

	public JumpStartButton.JumpStartButtonState jumpStartButtonState;

	public float getProgress
	{
		get
		{
			return this.jumpProgress;
		}
	}

	private void Awake()
	{
		base.Awake();
		this.jumpStartButtonState = JumpStartButton.JumpStartButtonState.none;
		this.forceBarBackground = this.forceBarImage.transform.parent.GetComponent<Image>();
		this.color = this.forceBarImage.color;
		this.forceBarImage.fillAmount = 0f;
		this.forceBarBackground.fillAmount = 0f;
	}

	public void Initialize()
	{
		this.jumpDirectionArrow.gameObject.SetActive(false);
		this.forceBarImage.fillAmount = 0f;
	}

	public void LevelReset()
	{
		this.jumpDirectionArrow.gameObject.SetActive(false);
		this.forceBarImage.fillAmount = 0f;
	}

	private void Update()
	{
		if (this.jumpStartButtonState != JumpStartButton.JumpStartButtonState.pressed)
		{
			return;
		}
		// progressRaiseSpeed is in units per second; at 50 progress passes 100 after two seconds.
		// The release runs after the step that passed 100, so the sent progress can be slightly
		// above it, e.g. 99 + 2 = 101.
		this.jumpProgress += Time.deltaTime * this.progressRaiseSpeed;
		if (this.jumpProgress > 100f)
		{
			this.OnJumpRelease();
		}
		this.forceBarImage.fillAmount = this.jumpProgress / 100f;
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		if (this.jumpStartButtonState != JumpStartButton.JumpStartButtonState.none)
		{
			return;
		}
		if (SinglentonMonoBehaviour<InputManager>.instance.PointerIsOverUIElement())
		{
			return;
		}
		this.jumpDirectionArrow.transform.position = this.mainButtonHolder.transform.position;
		this.jumpDirectionArrow.gameObject.SetActive(true);
		this.jumpStartButtonState = JumpStartButton.JumpStartButtonState.pressed;
		this.jumpProgress = 0f;
		base.OnPointerDown(eventData);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		if (this.jumpStartButtonState != JumpStartButton.JumpStartButtonState.pressed)
		{
			return;
		}
		// A release over UI or the bottom strip is ignored, leaving the state pressed, so progress
		// keeps rising until the automatic release.
		if (SinglentonMonoBehaviour<InputManager>.instance.PointerIsOverUIElement())
		{
			return;
		}
		this.OnJumpRelease();
		base.OnPointerUp(eventData);
	}

	private void OnJumpRelease()
	{
		// Set first so Update stops charging; the base call gets null because this can run from
		// Update without a pointer event.
		this.jumpStartButtonState = JumpStartButton.JumpStartButtonState.released;
		base.OnPointerUp(null);
		this.jumpDirectionArrow.gameObject.SetActive(false);
		JumpEventParams input = new JumpEventParams
		{
			progress = this.jumpProgress
		};
		SinglentonMonoBehaviour<InputManager>.instance.TriggerJumpInputEvent(input);
	}

	public JumpStartButton()
	{
	}

	public enum JumpStartButtonState
	{
		none,
		pressed,
		released
	}
}
