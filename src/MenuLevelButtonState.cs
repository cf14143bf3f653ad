/*
 * Enum of the three menu level button states: locked, unlocked and completed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public enum MenuLevelButtonState
{
	locked,
	unlocked,
	completed
}
