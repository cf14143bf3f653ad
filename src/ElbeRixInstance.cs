/*
 * Sets this object as the static instance, then starts its managers: utilities, JSON and IP in
 * Awake, and ads in Start.
 */
using ElbeRix.Common;
using ElbeRix.Data;
using ElbeRix.Monetization;
using UnityEngine;

public class ElbeRixInstance : MonoBehaviour
{
	public static ElbeRixInstance instance;

	private void Awake()
	{
		ElbeRixInstance.instance = this;
		this.utilsManager.Initialize();
		this.jsonManager.Initialize();
		this.ipManager.Initialize();
	}

	private void Start()
	{
		// Ads begin only after the Awake-time managers are initialized.
		this.adManager.Initializeads();
	}

	public FUtils utilsManager;

	public AdManagers adManager;

	public IPManager ipManager;

	public JSONManager jsonManager;
}
