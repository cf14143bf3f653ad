/*
 * Scrolls the texture of this Image's material sideways every frame when the direction is move,
 * and puts the offset back at zero on disable and on destroy.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EffectBackground : MonoBehaviour
{
	private void Awake()
	{
		this.image = base.GetComponent<UnityEngine.UI.Image>();
		this.material = this.image.material;
	}

	private void FadeOut()
	{
		Color color = this.image.color;
		color.a = 0f;
		this.image.DOColor(color, 0.02f);
	}

	private void FadeIn()
	{
		Color color = this.image.color;
		color.a = 1f;
		this.image.DOColor(color, 4f);
	}

	private void Update()
	{
		if (this.direction == Direction.move)
		{
			// The step is per frame, so the scroll rate depends on frame rate. With speed 2, each
			// frame adds 0.006.
			this.material.mainTextureOffset += new Vector2(0.003f * this.speed, 0f);
		}
	}

	private void OnDestroy()
	{
		this.material.mainTextureOffset = new Vector2(0f, 0f);
	}

	private void OnDisable()
	{
		// Without this reset, the next time the background is shown it would start from the old
		// offset.
		this.material.mainTextureOffset = new Vector2(0f, 0f);
	}

	[SerializeField]
	private EffectBackground.Direction direction;

	public float speed;

	private Material material;

	private UnityEngine.UI.Image image;

	private enum Direction
	{
		fade,
		move
	}
}
