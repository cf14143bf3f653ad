// Stand-in for the ironSource SDK (global namespace): no ad is ever ready unless a test says so; showing raises the SDK's events in order.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class IronSource
{
	public static IronSource Agent { get; } = new IronSource();

	bool m_InterstitialReady, m_RewardedAvailable, m_NextRewarded;
	public readonly List<string> ShownPlacements = new List<string>();

	/// <summary>
	/// The key is ignored, and initialization reports completion at once inside the call; the real
	/// SDK initializes asynchronously.
	/// </summary>
	public void init(string appKey) => IronSourceEvents.Raise(nameof(IronSourceEvents.onSdkInitializationCompletedEvent));
	/// <summary>
	/// Empty here; the real call logs whether the integration is set up correctly.
	/// </summary>
	public void validateIntegration() { }
	/// <summary>
	/// Metadata is dropped here; the real SDK passes it on to its ad networks.
	/// </summary>
	public void setMetaData(string key, string value) { }

	public void SetInterstitialReady(bool ready)
	{
		m_InterstitialReady = ready;
		if (ready) IronSourceEvents.Raise(nameof(IronSourceEvents.onInterstitialAdReadyEvent));
	}

	public void SetRewardedVideoAvailable(bool available)
	{
		if (m_RewardedAvailable == available) return;
		m_RewardedAvailable = available;
		IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAvailabilityChangedEvent), available);
		if (available) IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdReadyEvent));
	}

	public void SetNextRewardedOutcome(bool rewarded) => m_NextRewarded = rewarded;

	public void Reset()
	{
		m_InterstitialReady = m_RewardedAvailable = m_NextRewarded = false;
		ShownPlacements.Clear();
		IronSourceEvents.s_Handlers.Clear();
	}

	public bool isRewardedVideoAvailable() => m_RewardedAvailable;

	public void showRewardedVideo()
	{
		if (!m_RewardedAvailable) { IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdShowFailedEvent), new IronSourceError(520, "Show Fail - No ads to show")); return; }
		bool rewarded = m_NextRewarded;
		m_NextRewarded = false;
		ShownPlacements.Add("DefaultRewardedVideo");
		SetRewardedVideoAvailable(false);
		IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdOpenedEvent));
		IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdStartedEvent));
		RaiseImpression();
		if (rewarded) IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdRewardedEvent), new IronSourcePlacement());
		IronSourceEvents.Raise(nameof(IronSourceEvents.onRewardedVideoAdClosedEvent));
	}

	public bool isInterstitialReady() => m_InterstitialReady;

	public void showInterstitial()
	{
		if (!m_InterstitialReady) { IronSourceEvents.Raise(nameof(IronSourceEvents.onInterstitialAdShowFailedEvent), new IronSourceError(520, "Show Fail - No ads to show")); return; }
		m_InterstitialReady = false;
		ShownPlacements.Add("DefaultInterstitial");
		IronSourceEvents.Raise(nameof(IronSourceEvents.onInterstitialAdOpenedEvent));
		IronSourceEvents.Raise(nameof(IronSourceEvents.onInterstitialAdShowSucceededEvent));
		RaiseImpression();
		IronSourceEvents.Raise(nameof(IronSourceEvents.onInterstitialAdClosedEvent));
	}

	static void RaiseImpression()
	{
		// Every impression carries the same fixed country and a zero revenue, whatever ad was
		// shown; real impression data describes the ad that was served.
		var data = new IronSourceImpressionData { country = "US", revenue = 0.0 };
		IronSourceEvents.Raise(nameof(IronSourceEvents.onImpressionSuccessEvent), data);
		IronSourceEvents.Raise(nameof(IronSourceEvents.onImpressionDataReadyEvent), data);
	}
}

public partial class IronSourceConfig
{
	public static IronSourceConfig Instance { get; } = new IronSourceConfig();
	/// <summary>
	/// Empty; the real setting turns on client-side reward callbacks.
	/// </summary>
	public void setClientSideCallbacks(bool status) { }
}

public partial class IronSourceError
{
	readonly int m_Code;
	readonly string m_Description;

	public IronSourceError(int errorCode, string errorDescription) { m_Code = errorCode; m_Description = errorDescription; }
	public int getErrorCode() => m_Code;
	public string getDescription() => m_Description;
}

public partial class IronSourcePlacement { }

public partial class IronSourceImpressionData
{
	public string country;
	public double? revenue;
}

public partial class IronSourceEvents : MonoBehaviour
{
	internal static readonly Dictionary<string, Delegate> s_Handlers = new Dictionary<string, Delegate>();

	static void Add(Delegate value, [CallerMemberName] string name = null)
	{
		s_Handlers.TryGetValue(name, out var field);
		if (value != null) s_Handlers[name] = Delegate.Combine(field, value);
	}

	static void Sub(Delegate value, [CallerMemberName] string name = null) { if (s_Handlers.TryGetValue(name, out var field)) s_Handlers[name] = Delegate.Remove(field, value); }

	internal static void Raise(string name) => (s_Handlers.GetValueOrDefault(name) as Action)?.Invoke();
	internal static void Raise<T>(string name, T value) => (s_Handlers.GetValueOrDefault(name) as Action<T>)?.Invoke(value);

	public static event Action onSdkInitializationCompletedEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourceImpressionData> onImpressionSuccessEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourceImpressionData> onImpressionDataReadyEvent { add => Add(value); remove => Sub(value); }

	public static event Action onInterstitialAdReadyEvent { add => Add(value); remove => Sub(value); }
	/// <summary>
	/// Empty accessors here and on the click and load-failure events keep no handler, so this stub
	/// never reports those events, while the real SDK raises them.
	/// </summary>
	public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent { add { } remove { } }
	public static event Action onInterstitialAdOpenedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onInterstitialAdClosedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onInterstitialAdShowSucceededEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourceError> onInterstitialAdShowFailedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onInterstitialAdClickedEvent { add { } remove { } }

	public static event Action onRewardedVideoAdOpenedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onRewardedVideoAdClosedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onRewardedVideoAdStartedEvent { add => Add(value); remove => Sub(value); }
	public static event Action onRewardedVideoAdReadyEvent { add => Add(value); remove => Sub(value); }
	public static event Action<bool> onRewardedVideoAvailabilityChangedEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent { add { } remove { } }
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent { add => Add(value); remove => Sub(value); }
	public static event Action<IronSourceError> onRewardedVideoAdLoadFailedEvent { add { } remove { } }
}
