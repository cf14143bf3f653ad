using ElbeRix.Data;
using UnityEngine;

namespace ElbeRix.Monetization
{
	public class AdManagers : MonoBehaviour
	{
		public void Initializeads()
		{
		}

		public void InitializeCurrentConfiguration()
		{
		}

		public void ConfigureAdDisplayer()
		{
		}

		public void HandleGDPRCheck(GeoLocationInfo geoInfo)
		{
		}

		public void InitializeAdProvider(AdProviderInitParams initParams)
		{
		}

		/// <summary>
		/// The consent handlers are virtual, so a subclass can change what each answer does.
		/// </summary>
		public virtual void HandleDataDisableConsentNo()
		{
		}

		public virtual void HandleDataDisableConsentYes()
		{
		}

		public virtual void HandleBlockConsentNo()
		{
		}

		public virtual void HandleBlockConsentYes()
		{
		}

		public void GetSAdController()
		{
		}

		public void HandleSAdController(SAdManagerController controller)
		{
		}

		public void HandleSAdControllerError(JSONDataError e)
		{
		}

		public void ExtractAdUnit()
		{
		}

		public void GetAdManagerConfiguration(SAdManagerUnit unit)
		{
		}

		public void HandleAdManagerConfiguration(AdManagerConfiguration configuration)
		{
		}

		public void HandleAdManagerConfigurationError(JSONDataError e)
		{
		}

		public void ApplyDefaultAdManagerConfiguration()
		{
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

		public AdProviderInitParams DEFAULT_AD_PROVIDER_INIT_PARAMS;
	}
}
