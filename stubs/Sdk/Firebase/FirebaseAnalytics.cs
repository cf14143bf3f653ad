// Stand-in for Firebase Analytics (Firebase.Analytics): every logged event is recorded in FirebaseAnalytics.LoggedEvents; nothing is sent.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public partial class Parameter
	{
		public string Name { get; }
		public object Value { get; }

		public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }

		public override string ToString() => Name + "=" + Value;
	}

	public partial class LoggedEvent
	{
		public string Name;
		public List<Parameter> Parameters = new List<Parameter>();

		public object this[string parameterName]
		{
			get
			{
				foreach (var p in Parameters) if (p.Name == parameterName) return p.Value;
				return null;
			}
		}

		public override string ToString() => Name + "(" + string.Join(", ", Parameters) + ")";
	}

	public enum ConsentType { AdStorage, AnalyticsStorage, AdUserData, AdPersonalization }
	public enum ConsentStatus { Granted, Denied }

	public static partial class FirebaseAnalytics
	{
		public static readonly List<LoggedEvent> LoggedEvents = new List<LoggedEvent>();
		public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();
		public static bool AnalyticsCollectionEnabled { get; private set; } = true;
		public static string UserId { get; private set; }

		public static List<string> LoggedEventNames
		{
			get
			{
				var names = new List<string>();
				foreach (var e in LoggedEvents) names.Add(e.Name);
				return names;
			}
		}

		public static void LogEvent(string name) => Record(name);
		public static void LogEvent(string name, string parameterName, string parameterValue) => Record(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, int parameterValue) => Record(name, new Parameter(parameterName, (long)parameterValue));
		public static void LogEvent(string name, string parameterName, long parameterValue) => Record(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, double parameterValue) => Record(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, params Parameter[] parameters) => Record(name, parameters);

		static void Record(string name, params Parameter[] parameters)
		{
			var e = new LoggedEvent { Name = name };
			// The game may pass arrays with unset (null) slots; the real SDK skips them.
			if (parameters != null) foreach (var p in parameters) if (p != null) e.Parameters.Add(p);
			lock (LoggedEvents) LoggedEvents.Add(e);
		}

		public static void SetAnalyticsCollectionEnabled(bool enabled) => AnalyticsCollectionEnabled = enabled;
		public static void SetUserProperty(string name, string property) => UserProperties[name] = property;
		public static void SetUserId(string userId) => UserId = userId;
		public static void SetSessionTimeoutDuration(TimeSpan timeSpan) { }
		public static void SetConsent(IDictionary<ConsentType, ConsentStatus> consentSettings) { }
		public static void ResetAnalyticsData() { lock (LoggedEvents) LoggedEvents.Clear(); UserProperties.Clear(); UserId = null; }

		public const string EventAdImpression = "ad_impression";
		public const string EventAddPaymentInfo = "add_payment_info";
		public const string EventAddToCart = "add_to_cart";
		public const string EventAppOpen = "app_open";
		public const string EventBeginCheckout = "begin_checkout";
		public const string EventEarnVirtualCurrency = "earn_virtual_currency";
		public const string EventJoinGroup = "join_group";
		public const string EventLevelEnd = "level_end";
		public const string EventLevelStart = "level_start";
		public const string EventLevelUp = "level_up";
		public const string EventLogin = "login";
		public const string EventPostScore = "post_score";
		public const string EventPurchase = "purchase";
		public const string EventRefund = "refund";
		public const string EventScreenView = "screen_view";
		public const string EventSearch = "search";
		public const string EventSelectContent = "select_content";
		public const string EventSelectItem = "select_item";
		public const string EventShare = "share";
		public const string EventSignUp = "sign_up";
		public const string EventSpendVirtualCurrency = "spend_virtual_currency";
		public const string EventTutorialBegin = "tutorial_begin";
		public const string EventTutorialComplete = "tutorial_complete";
		public const string EventUnlockAchievement = "unlock_achievement";
		public const string EventViewItem = "view_item";

		public const string ParameterAchievementId = "achievement_id";
		public const string ParameterAdFormat = "ad_format";
		public const string ParameterAdPlatform = "ad_platform";
		public const string ParameterAdSource = "ad_source";
		public const string ParameterAdUnitName = "ad_unit_name";
		public const string ParameterCharacter = "character";
		public const string ParameterContentType = "content_type";
		public const string ParameterCurrency = "currency";
		public const string ParameterGroupId = "group_id";
		public const string ParameterItemCategory = "item_category";
		public const string ParameterItemId = "item_id";
		public const string ParameterItemName = "item_name";
		public const string ParameterLevel = "level";
		public const string ParameterLevelName = "level_name";
		public const string ParameterMethod = "method";
		public const string ParameterPrice = "price";
		public const string ParameterQuantity = "quantity";
		public const string ParameterScore = "score";
		public const string ParameterScreenClass = "screen_class";
		public const string ParameterScreenName = "screen_name";
		public const string ParameterSearchTerm = "search_term";
		public const string ParameterSuccess = "success";
		public const string ParameterTransactionId = "transaction_id";
		public const string ParameterValue = "value";
		public const string ParameterVirtualCurrencyName = "virtual_currency_name";

		public const string UserPropertyAllowAdPersonalizationSignals = "allow_personalized_ads";
		public const string UserPropertySignUpMethod = "sign_up_method";
	}
}
