/*
 * Holds inspector-set references to the stickman's physics animation, animation controller,
 * physics controller and player components, and exposes a public jump animation event method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickmanAnimationCallbacks : MonoBehaviour
{
	public StickmanPhysicsAnimation stickmanPhysicsAnimation;

	public StickmanAnimationController stickmanAnimationController;

	public StickmanPhysicsController stickmanPhysicsController;

	public StickmanPlayer stickmanPlayer;

	private float lastFinalAnimationEventTime;

	public void JumpFinalAnimationEvent()
	{
	}
}
