/*
 * Sends game analytics to Firebase. A single persistent instance checks Firebase dependencies at
 * startup. Static helpers build event names from level numbers and purchase keys, then pass them
 * to FirebaseAnalytics.LogEvent. The level and extra helpers all go through PushEvent, and Convert
 * swaps hyphens for underscores in the variable part of each name.
 */
using System;
using Firebase;
using Firebase.Analytics;
using UnityEngine;

public class HandleFireBase : MonoBehaviour
{
	public const string KEY_INTERSTITIAL_ADS = "INTERSTITIAL_ADS";
	public const string KEY_OUTFIT_UNLOCKED = "OUTFIT_UNLOCKED_";
	public const string KEY_POSE_UNLOCKED = "POSE_UNLOCKED_";
	public const string KEY_COIN_BUY_SUCCESS = "COIN_BUY_SUCCESS_";
	public const string KEY_COIN_WATCH_VIDEO = "COIN_WATCH_VIDEO_";
	public static HandleFireBase Instance;
	private Coroutine _coroutine;
	/// <summary>
	/// Stays UnavailableOther until the dependency check finishes; only the continuation in
	/// InitializeFirebase changes it.
	/// </summary>
	private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		InitializeFirebase();
	}

	void InitializeFirebase()
	{
		// The check runs asynchronously, so Start returns before dependencyStatus is known and the
		// result arrives later in the continuation.
		Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
			{
				dependencyStatus = task.Result;
				if (dependencyStatus == Firebase.DependencyStatus.Available)
				{
					Debug.Log("Firebase init complete");
				}
				else
				{
					UnityEngine.Debug.LogError(String.Format(
						"Could not resolve all Firebase dependencies: {0}", dependencyStatus));
					// Firebase Unity SDK is not safe to use here.
				}
			});
	}

	public void LogEventWithFloat(string eventName, string parameterName, float value)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName, parameterName,
			value);
	}

	public void LogEventParameter(string eventName, Parameter param)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName, param);
	}

	public void LogEventInApp(string sku)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventPurchase, FirebaseAnalytics.ParameterItemId, sku);
	}

	public static void PushEvent(String eventName)
	{
		FirebaseAnalytics.LogEvent(eventName);
	}

	/// <summary>
	/// For level 5 this sends "level_5_start". A negative level such as -1 becomes "level__1_start"
	/// because Convert replaces the minus sign.
	/// </summary>
	public static void PushEventRuningPlay(int level)
	{
		PushEvent("level_" + Convert(level.ToString()) + "_start");
	}

	public static void PushEventRuningWin(int level)
	{
		PushEvent("level_" + Convert(level.ToString()) + "_win");
	}
	
	public static void PushEventRunningFailed(int level)
	{
		PushEvent("level_" + Convert(level.ToString()) + "_lose");
	}

	public static void PushEventRunningReset(int level)
	{
		PushEvent("level_" + Convert(level.ToString()) + "_renew");
	}

	public static void PushEventDestroyPlay(int level)
	{
		PushEvent("extra_" + Convert(level.ToString()) + "_start");
	}

	public static void PushEventDestoyWin(int level)
	{
		PushEvent("extra_" + Convert(level.ToString()) + "_win");
	}

	public static void PushEventDestroyFailed(int level)
	{
		PushEvent("extra_" + Convert(level.ToString()) + "_lose");
	}

	public static void PushEventDestroyReset(int level)
	{
		PushEvent("extra_" + Convert(level.ToString()) + "_renew");
	}

	/// <summary>
	/// Only name goes through Convert and key is inserted as given, so
	/// PushEventData("stickman.destroy.removeads", "success") sends
	/// "iap_buy_stickman.destroy.removeads_success".
	/// </summary>
	public static void PushEventData(string key, string name)
	{
		PushEvent("iap_buy_" + key + "_" + Convert(name));
	}

	/// <summary>
	/// Replaces every '-' with '_' and keeps all other characters, including dots.
	/// </summary>
	private static string Convert(string data)
	{
		return data.Replace('-', '_');
	}
}
