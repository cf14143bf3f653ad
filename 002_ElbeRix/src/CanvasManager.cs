using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton holding the scene canvases. It fades the fog image out when a run starts, and back in
/// when the run stops or the player dies or resets.
/// </summary>
public class CanvasManager : MonoBehaviour
{
	private void Awake()
	{
		CanvasManager.instance = this;
	}

	private void Start()
	{
		Debug.LogWarning("Canvas manager star");
		GameController gameController = GameController.instance;
		// Runs in Start, so GameController.instance and its playerControllerScript must already be
		// set by then.
		gameController.onRunningStarted = (Action)Delegate.Combine(gameController.onRunningStarted, new Action(this.Initialize));
		gameController = GameController.instance;
		gameController.onRunningStoped = (Action)Delegate.Combine(gameController.onRunningStoped, new Action(this.OnDestroy));
		PlayerController playerControllerScript = GameController.instance.playerControllerScript;
		playerControllerScript.onPlayerDeath = (Action)Delegate.Combine(playerControllerScript.onPlayerDeath, new Action(this.OnDestroy));
		PlayerController playerControllerScript2 = GameController.instance.playerControllerScript;
		playerControllerScript2.onPlayerReset = (Action)Delegate.Combine(playerControllerScript2.onPlayerReset, new Action(this.OnDestroy));
	}

	public void ActivateAbilitiesCanvas(bool activate)
	{
		this.abilitiesCanvas.gameObject.SetActive(activate);
	}

	public void ActivateInGameCanvas(bool activate)
	{
		this.inGameCanvasController.gameObject.SetActive(activate);
	}

	public void ActivateOutfitCanvasManager(bool activate)
	{
		this.outfitCanvasManager.gameObject.SetActive(activate);
	}

	public void ActivateStuntShopManager(bool activate)
	{
		this.stuntShopManager.gameObject.SetActive(activate);
	}

	private void Initialize()
	{
		float duration = 0.6f;
		this.fog.DOFade(0f, duration);
	}

	/// <summary>
	/// Unity also calls this when the object is destroyed, so the fog fades in at that point too.
	/// </summary>
	private void OnDestroy()
	{
		this.fog.DOFade(1f, 0.6f);
	}

	private void OnDisable()
	{
		// Passing false stops the fog tweens without completing them, so the fog keeps its current
		// alpha.
		this.fog.DOKill(false);
	}

	public static CanvasManager instance;

	public StartMoveCamera startMoveCamera;

	public InGameCanvasController inGameCanvasController;

	public ShopManager shopManager;

	public StuntShopManager stuntShopManager;

	public OutfitCanvasManager outfitCanvasManager;

	public GameResultCanvas gameResultCanvas;

	public AbilitiesCanvas abilitiesCanvas;

	public VoteDialog voteDialog;

	public Image fog;
}
