/*
 * Holds a RectTransform, Text, Outline and two colors, with no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectWarning : MonoBehaviour
{
	private RectTransform _rectTransform;

	private Text text;

	private Outline _outline;

	private Color color;

	private Color colorOutline;
}
