/*
 * Chooses and starts the ad setup for this app. Initializeads fetches a controller from the
 * game-data server, picks the unit whose bundleID matches this app, then fetches that unit's
 * configuration. A failed download, a missing unit or a disabled unit falls back to a
 * configuration read from a local package file. Every path ends in InitializeCurrentConfiguration,
 * which builds the ad displayer and then either starts the ad provider at once or first looks up
 * the player's country for a GDPR check. adManagerState records the outcome, and the consent
 * handlers store the player's answer in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Globalization;
using ElbeRix.Common;
using ElbeRix.Data;
using UnityEngine;

namespace ElbeRix.Monetization
{
	public class AdManagers : MonoBehaviour
	{
		public void Initializeads()
		{
			AdManagers.instance = this;
			// The state stays none until the provider starts or a GDPR rule applies, and every
			// later step runs from a network callback.
			this.adManagerState = AdManagerState.none;
			this.GetSAdController();
		}

		public void InitializeCurrentConfiguration()
		{
			this.ConfigureAdDisplayer();
			if (this.currentConfiguration.checkGDPR)
			{
				// The lookup runs asynchronously, so in this branch the provider starts only from
				// HandleGDPRCheck.
				IPManager.instance.GetGeoLocation(new GeoLocationRequest
				{
					useOwnIp = true,
					callback = this.HandleGDPRCheck
				});
			}
			else
			{
				this.InitializeAdProvider(this.DEFAULT_AD_PROVIDER_INIT_PARAMS);
			}
		}

		public void ConfigureAdDisplayer()
		{
			SAdDisplayerConfiguration configuration = this.currentConfiguration.adDisplayerConfiguration;
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			foreach (string parameter in configuration.parameters)
			{
				// Each entry must read name:value. An entry without the separator makes pair[1]
				// throw, a repeated name overwrites the earlier value, and with a second separator
				// only the part between the first two becomes the value.
				string[] pair = parameter.Split(AdManagers.PARAM_SEPARATOR);
				parameters[pair[0]] = pair[1];
			}
			// Any behaviour other than request_based gets a TimeBasedAdDisplayer. The named
			// parameters must be present, since a missing key throws, and numbers are parsed with
			// the invariant culture so that 2.5 reads the same under every device locale.
			if (configuration.behaviour == AdDisplayBehaviour.request_based)
			{
				this.adDisplayer = new RequestBasedAdDisplayer
				{
					maxThreshold = int.Parse(parameters[RequestBasedAdDisplayer.MAX_THRESHOLD_PARAM_NAME], CultureInfo.InvariantCulture)
				};
			}
			else
			{
				this.adDisplayer = new TimeBasedAdDisplayer
				{
					interstitialShowRate = float.Parse(parameters[TimeBasedAdDisplayer.SHOW_RATE_PARAM_NAME], CultureInfo.InvariantCulture),
					rewardedAffects = bool.Parse(parameters[TimeBasedAdDisplayer.REWARDED_AFFECTS_PARAM_NAME])
				};
			}
			this.adDisplayer.Initialize();
		}

		public void HandleGDPRCheck(GeoLocationInfo geoInfo)
		{
			// A null geoInfo, as from a failed lookup, counts as outside the GDPR countries and
			// starts the provider with consent true. Inside those countries the provider is not
			// started here; it waits for the player's answer in the consent dialog.
			if (geoInfo != null && this.currentConfiguration.GDPRCountries.Contains(geoInfo.countryCode))
			{
				this.adManagerState = this.currentConfiguration.supportsDisabledDataCollection ? AdManagerState.restrictedByGDPR : AdManagerState.blockedByGDPR;
				this.consentDialog.OpenDialog(this);
			}
			else
			{
				this.InitializeAdProvider(this.DEFAULT_AD_PROVIDER_INIT_PARAMS);
			}
		}

		public void InitializeAdProvider(AdProviderInitParams initParams)
		{
			this.adProviderInitParams = initParams;
			// The state becomes active only when the provider reports success; otherwise it keeps
			// its earlier value.
			if (this.adProvider.Initialize(initParams, this.currentConfiguration))
			{
				this.adManagerState = AdManagerState.active;
			}
		}

		/// <summary>
		/// The consent handlers are virtual, so a subclass can change what each answer does.
		/// </summary>
		public virtual void HandleDataDisableConsentNo()
		{
			// Consent answers are stored under CONSENT_VALUE_PATH, as 1 for yes and 0 for no.
			PlayerPrefs.SetInt(AdManagers.CONSENT_VALUE_PATH, 0);
			this.InitializeAdProvider(new AdProviderInitParams
			{
				consentValue = false
			});
		}

		public virtual void HandleDataDisableConsentYes()
		{
			PlayerPrefs.SetInt(AdManagers.CONSENT_VALUE_PATH, 1);
			this.InitializeAdProvider(new AdProviderInitParams
			{
				consentValue = true
			});
		}

		public virtual void HandleBlockConsentNo()
		{
			PlayerPrefs.SetInt(AdManagers.CONSENT_VALUE_PATH, 0);
			// Refusing in the blocked case leaves the provider unstarted.
			this.adManagerState = AdManagerState.blockedByGDPR;
		}

		public virtual void HandleBlockConsentYes()
		{
			PlayerPrefs.SetInt(AdManagers.CONSENT_VALUE_PATH, 1);
			this.InitializeAdProvider(new AdProviderInitParams
			{
				consentValue = true
			});
		}

		public void GetSAdController()
		{
			JSONManager.instance.GetJSONDataFromWWW<SAdManagerController>(FUtils.SERVER_URL + AdManagers.S_AD_CONTROLLER_LOCAL_PATH, this.HandleSAdController, this.HandleSAdControllerError);
		}

		public void HandleSAdController(SAdManagerController controller)
		{
			this.sController = controller;
			this.ExtractAdUnit();
		}

		public void HandleSAdControllerError(JSONDataError e)
		{
			this.ApplyDefaultAdManagerConfiguration();
		}

		public void ExtractAdUnit()
		{
			// List.Find returns null when no unit matches this app's bundle ID, and that leads to
			// the default configuration.
			this.sUnit = this.sController.units.Find((SAdManagerUnit unit) => unit.bundleID == FUtils.BUNDLE_ID);
			if (this.sUnit != null && this.sUnit.unitIsEnabled)
			{
				this.GetAdManagerConfiguration(this.sUnit);
			}
			else
			{
				this.ApplyDefaultAdManagerConfiguration();
			}
		}

		public void GetAdManagerConfiguration(SAdManagerUnit unit)
		{
			JSONManager.instance.GetJSONDataFromWWW<AdManagerConfiguration>(FUtils.SERVER_URL + unit.localServerConfigurationPath, this.HandleAdManagerConfiguration, this.HandleAdManagerConfigurationError);
		}

		public void HandleAdManagerConfiguration(AdManagerConfiguration configuration)
		{
			this.currentConfiguration = configuration;
			this.InitializeCurrentConfiguration();
		}

		public void HandleAdManagerConfigurationError(JSONDataError e)
		{
			this.ApplyDefaultAdManagerConfiguration();
		}

		public void ApplyDefaultAdManagerConfiguration()
		{
			// The local default file is read once and cached in the static field. A missing file
			// makes File.ReadAllText throw here.
			if (AdManagers.DEFAULT_CONFIGURATION == null)
			{
				AdManagers.DEFAULT_CONFIGURATION = JSONManager.instance.LoadJSONFromFile<AdManagerConfiguration>(AdManagers.DEFAULT_AD_MANAGER_CONFIGURATION_LOCAL_PATH);
			}
			this.currentConfiguration = AdManagers.DEFAULT_CONFIGURATION;
			this.InitializeCurrentConfiguration();
		}

		static AdManagers()
		{
		}

		/// <summary>
		/// Static, so every scene reaches the same reference through AdManagers.instance.
		/// </summary>
		public static AdManagers instance;

		public AdManagerConfiguration currentConfiguration;

		public SAdManagerUnit sUnit;

		public SAdManagerController sController;

		public AdDisplayer adDisplayer;

		/// <summary>
		/// Header only groups the following fields in the Unity Inspector.
		/// </summary>
		[Header("AdProvider")]
		public AdProvider adProvider;

		public AdProviderInitParams adProviderInitParams;

		[Header("ConsentDialog Settings")]
		public ConsentDialog consentDialog;

		public AdManagerState adManagerState;

		public const char PARAM_SEPARATOR = ':';

		public const string CONSENT_VALUE_PATH = "consent-value";

		public const string S_AD_CONTROLLER_LOCAL_PATH = "ValdatixAdManager/AdManagerController.json";

		/// <summary>
		/// This path is relative, while the DEFAULT_ paths are rooted under
		/// Packages/ValdatixAdManager/Data.
		/// </summary>
		public const string CONFIGURATION_LOCAL_PATH = "DefaultAdManagerConfiguration.json";

		public const string DEFAULT_AD_MANAGER_CONFIGURATION_LOCAL_PATH = "Packages/ValdatixAdManager/Data/DefaultAdManagerConfiguration.json";

		public const string DEFAULT_AD_CONTROLLER_CONFIGURATION_LOCAL_PATH = "Packages/ValdatixAdManager/Data/DefaultAdManagerController.json";

		/// <summary>
		/// Static, so it is shared by every AdManagers instance, unlike
		/// DEFAULT_AD_PROVIDER_INIT_PARAMS below.
		/// </summary>
		public static AdManagerConfiguration DEFAULT_CONFIGURATION;

		/// <summary>
		/// Used when no GDPR check applies or when the player is outside the listed countries.
		/// </summary>
		public AdProviderInitParams DEFAULT_AD_PROVIDER_INIT_PARAMS = new AdProviderInitParams
		{
			consentValue = true
		};
	}
}
