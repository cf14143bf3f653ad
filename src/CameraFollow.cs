/*
 * Moves the camera each frame toward its target plus followOffset and shifts the parallax layers
 * by the camera's own movement. Temporary follows point _target at another transform for as long
 * as that settings' RunFollow coroutine runs, then hand it back to Shared.getMasterBody. Default
 * temporary follows start at Awake, one second after motion starts, or from enemy death, player
 * death and horn events. At most one temporary follow is tracked at a time: a forceFollow one
 * drops new requests, and otherwise the newer one stops the running one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class CameraFollow : MonoBehaviour
{
	public Transform target
	{
		get
		{
			return this._target;
		}
		set
		{
			this._target = value;
		}
	}

	private void Awake()
	{
		// TempFollowSettings.RunFollow reads this static, so it must be set before
		// AddDefaultTempCameraFollow, which can start a follow at the end of Awake.
		CameraFollow.instance = this;
		this.tr = base.transform;
		this.startCamSize = this.cam.orthographicSize;
		this.startCamPosition = this.tr.localPosition;
		// _target must already be assigned in the inspector here.
		this.targetPosition = this._target.position + this.followOffset;
		if (this.paralaxLayers.Length > 0)
		{
			// lastPosition is seeded from the current camera position, so the first UpdateParalax
			// delta is only the first frame's movement.
			this.lastPosition = new Vector2(this.tr.position.x, this.tr.position.y);
			this.GenerateParalax();
		}
		this.AddDefaultTempCameraFollow();
		// Removed again in OnDestroy.
		GameEvents.OnStartMotion += this.OnStartRunning;
	}

	/// <summary>
	/// Start and run-start entries play immediately; a play-once run-start entry waits for running to
	/// start. Death entries hook the enemy death event and the player's onPlayerDeath (the player must
	/// exist by then).
	/// Horn entries need an OutfitItem on behaviourHolderTransform, or the subscription fails.
	/// </summary>
	private void AddDefaultTempCameraFollow()
	{
		// StartCoroutine runs tempFollow synchronously up to its first yield, so when several
		// start entries play, each later one either is dropped by a forceFollow earlier one or
		// stops the earlier one's RunFollow.
		List<TempFollowSettings> startFollows = new List<TempFollowSettings>();
		foreach (TempFollowSettings tempFollowSettings in this.defaultTempFollows)
		{
			if (tempFollowSettings != null)
			{
				if (tempFollowSettings.tFollowEvent == TempCameraFollowEvent.OnGameStart)
				{
					startFollows.Add(tempFollowSettings);
				}
				else if (tempFollowSettings.tFollowEvent == TempCameraFollowEvent.OnCameraRunStart && !tempFollowSettings.onlyOnce)
				{
					startFollows.Add(tempFollowSettings);
				}
				else if (tempFollowSettings.tFollowEvent == TempCameraFollowEvent.OnEnemyDeath)
				{
					// The enemy's own death settings are played, not this entry's.
					EventDispatcher<EnemyDeathEvent>.AddListener(EnemyDeathEvent.eventName, this.TempFollowEnemyDeath);
				}
				else if (tempFollowSettings.tFollowEvent == TempCameraFollowEvent.OnPlayerDeath)
				{
					// stickmanPlayer is read again at death time, and the player's death settings
					// are played.
					GameControllerBase.instance.stickmanPlayer.onPlayerDeath += () => this.TempFollowPlayerDeath(GameControllerBase.instance.stickmanPlayer);
				}
				else if (tempFollowSettings.tFollowEvent == TempCameraFollowEvent.OnHornActivate)
				{
					tempFollowSettings.behaviourHolderTransform.GetComponent<OutfitItem>().onConfigurationSave += this.TempFollow;
				}
			}
		}
		foreach (TempFollowSettings settings in startFollows)
		{
			this.TempFollow(settings);
		}
	}

	public void SetCameraTarget(Transform newTarget)
	{
		this._target = newTarget;
	}

	public void OnStartRunning()
	{
		base.StartCoroutine(this.runAllDefaultTempFollows());
	}

	private IEnumerator runAllDefaultTempFollows()
	{
		// After the one-second wait every OnCameraRunStart entry is tried again, onlyOnce ones
		// included; TempFollow skips any whose canPlay was already cleared.
		yield return new WaitForSeconds(1f);
		foreach (TempFollowSettings settings in this.defaultTempFollows)
		{
			if (settings != null && settings.tFollowEvent == TempCameraFollowEvent.OnCameraRunStart)
			{
				this.TempFollow(settings);
			}
		}
	}

	public void TempFollowEnemyDeath(EnemyDeathEvent enemyDeath)
	{
		this.TempFollow(enemyDeath.enemy.death.tFollowSettings);
	}

	private void OnDestroy()
	{
		EventDispatcher<EnemyDeathEvent>.RemoveListener(EnemyDeathEvent.eventName, this.TempFollowEnemyDeath);
		GameEvents.OnStartMotion -= this.OnStartRunning;
	}

	public void TempFollowPlayerDeath(StickmanPlayer player)
	{
		this.TempFollow(player.death.tFollowSettings);
	}

	public bool TempCoroutineStoped()
	{
		// True only between follows, since tempFollow nulls the coroutine field once RunFollow
		// finishes.
		bool stopped = false;
		if (this.temporaryFollowCoroutine == null)
		{
			stopped = true;
		}
		return stopped;
	}

	private void GenerateParalax()
	{
		foreach (ParalaxLayer paralaxLayer in this.paralaxLayers)
		{
			float x = 0f;
			// Copies are tiled from x = 0 while x < spriteSpace, each advancing x by its sprite
			// width; with spriteSpace 10 and width 3, items land at 0, 3, 6 and 9.
			while (x < paralaxLayer.spriteSpace)
			{
				GameObject paralaxItem = UnityEngine.Object.Instantiate<GameObject>(paralaxLayer.paralaxPrefab.gameObject, paralaxLayer.paralaxHolder);
				SpriteRenderer spriteRenderer = paralaxItem.GetComponent<SpriteRenderer>();
				spriteRenderer.sortingOrder = paralaxLayer.renderOrder;
				spriteRenderer.color = this.paralaxItemsGradient.Evaluate(Mathf.Clamp01(UnityEngine.Random.value));
				float y = this.tr.position.y;
				float sizeBonus = UnityEngine.Random.value * 2f;
				if (paralaxItem != null && spriteRenderer != null)
				{
					Vector3 position = new Vector3(x, y, 0f);
					x += spriteRenderer.bounds.size.x;
					paralaxItem.transform.position = position;
					// Scale is curve(random) times the prefab scale plus a bonus in [0, 2] on x
					// and y; curve 1 and bonus 0.5 turn scale 1 into 1.5.
					paralaxItem.transform.localScale = this.paralaxItemsSizeCurve.Evaluate(UnityEngine.Random.value) * paralaxItem.transform.localScale + new Vector3(sizeBonus, sizeBonus, 0f);
				}
			}
		}
	}

	public void TempFollow(TempFollowSettings settings)
	{
		// Equivalent to !onlyOnce || canPlay.
		if (!settings.onlyOnce || (settings.onlyOnce && settings.canPlay))
		{
			base.StartCoroutine(this.tempFollow(settings));
		}
	}

	private IEnumerator tempFollow(TempFollowSettings settings)
	{
		if (this.currentRunningSettings != null)
		{
			if (this.currentRunningSettings.forceFollow)
			{
				yield break;
			}
			else
			{
				// Only the inner RunFollow coroutine is stopped.
				this.StopCoroutine(this.temporaryFollowCoroutine);
			}
		}
		this._target = settings.target;
		this.temporaryFollowCoroutine = base.StartCoroutine(settings.RunFollow());
		this.currentRunningSettings = settings;
		// Cleared as soon as the follow starts, so an onlyOnce entry is used up even if a later
		// follow stops it.
		settings.canPlay = false;
		// Yielding a Coroutine waits until RunFollow ends, about followTime + outTransitionTime
		// seconds.
		yield return this.temporaryFollowCoroutine;
		// The target goes to the master body, not back to whatever was followed before.
		this._target = Shared.getMasterBody.transform;
		this.temporaryFollowCoroutine = null;
		this.currentRunningSettings = null;
	}

	private void Update()
	{
		// A locked axis keeps its last targetPosition value, such as the startPosition RunFollow
		// writes when it ends.
		if (!this.lockX)
		{
			this.targetPosition.x = this._target.position.x + this.followOffset.x;
		}
		if (!this.lockY)
		{
			this.targetPosition.y = this._target.position.y + this.followOffset.y;
		}
		// The camera moves at most followSpeed × deltaTime units per frame, for example 10 × 0.02
		// = 0.2.
		this.tr.position = Vector3.MoveTowards(this.tr.position, this.targetPosition, Time.deltaTime * this.followSpeed);
		this.UpdateParalax();
	}

	private void UpdateParalax()
	{
		Vector2 delta = (Vector2)this.tr.position - this.lastPosition;
		for (int i = 0; i < this.paralaxLayers.Length; i++)
		{
			// Each holder moves by the camera's XY delta times its motion; delta (2, 0) with
			// motion 0.5 moves it 1 unit right.
			this.paralaxLayers[i].paralaxHolder.position += (Vector3)(delta * this.paralaxLayers[i].motion);
		}
		this.lastPosition = new Vector2(this.tr.position.x, this.tr.position.y);
	}

	public static CameraFollow instance;

	[SerializeField]
	private Transform _target;

	public Vector3 followOffset;

	public bool lockX;

	public bool lockY;

	public float followSpeed;

	[HideInInspector]
	public float startCamSize;

	/// <summary>
	/// Null whenever no temporary follow is running.
	/// </summary>
	[HideInInspector]
	public TempFollowSettings currentRunningSettings;

	public Vector3 targetPosition;

	private Coroutine temporaryFollowCoroutine;

	public Camera cam;

	public AnimationCurve tempFollowCurve;

	private Transform tr;

	[Header("Paralax")]
	public Transform paralaxItemPrefab;

	public Transform paralaxItemsHolder;

	public ParalaxLayer[] paralaxLayers;

	public Gradient paralaxItemsGradient;

	public AnimationCurve paralaxItemsSizeCurve;

	public Vector4 minMaxLocalXYPosition;

	public Vector2 offset;

	private Vector3 startCamPosition;

	private Vector2 lastPosition;

	public List<TempFollowSettings> defaultTempFollows;
}
