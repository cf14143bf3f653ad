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
		// The run starts and stops with the game events; runs in Start, so GameControllerBase.instance
		// and its stickmanPlayer must already be set by then.
		GameEvents.OnStartMotion += this.FadeOutFog;
		GameEvents.OnEndGamePlay += this.OnDestroy;
		StickmanPlayer player = GameControllerBase.instance.stickmanPlayer;
		player.onPlayerDeath += this.OnDestroy;
		player.onPlayerReset += this.OnDestroy;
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

	private void FadeOutFog()
	{
		this.fog.DOFade(0f, 0.6f);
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
		// The game events are static: a canvas that is gone no longer listens.
		GameEvents.OnStartMotion -= this.FadeOutFog;
		GameEvents.OnEndGamePlay -= this.OnDestroy;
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

	public Rate5 voteDialog;

	public Image fog;
}
