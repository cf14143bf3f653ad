using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using System.Threading.Tasks;
using Firebase.Analytics;
using Firebase.Extensions;
using GoogleMobileAds.Common;
using DG.Tweening;

public partial class AdsManager : MonoBehaviour
{
    public static AdsManager Instance { get; private set; }
    [SerializeField] private string sdkKeyIS;

    public RootDialog _mesengerDialog;
    public CanvasGroup _canvasLoading;
    public UnityEngine.UI.Text dialogRequest;
    public GameObject buttonRequest;
    public UnityEngine.Events.UnityEvent<TYPEADS> Typeads = new UnityEngine.Events.UnityEvent<TYPEADS>();

    System.Action<TYPEADS> _OnComplete;
    public bool isTester = false;
    public bool enableLog = false;
    bool watchVideoSucc = false;
    Coroutine _timerOutVideoReward = null;

    const string KEY_MODE = "select_mode";
    const string KEY_TIMERADS = "Time_Ads";
    const string KEY_RANDOMADS = "RandomAds";
    const string KEY_RANDOMADS_MAX = "RandomAds_max";
    const string KEY_PENCENT = "show_pencent";
    
    int select_mode = 0; // 0: THEO TIME, 1: THEO RANDOM, 2: THEO PENCENT
    float time_Ads_defualt = 30; // khoang cach tg quang cao first
    int randomAds_min_defualt = 3;
    int randomAds_Max_defualt = 5;
    float pencent_show_defualt = 50;// ti le hien thi quang cao
    
    bool isShowAds=false;
    int countLoadIntertitical = 0;
    float timeValue = 0;
    int randomValue_defult = 0;
    int randomCountValue = 0;
    float pencent_show = 0;

    int ADtimeNormal = 45;
    int AdSetting_Resume = 1; //1/Show On Pause
    int Timer_Resume = 30; //30s ads free
    Coroutine coroutineAOAResumeCheck;
    Coroutine coroutineADTime;
    Coroutine coroutineReloadInstertal;
    bool isCanShowAD = false;
    bool isShowingIntertitial = false;
    bool isShowingVideoReweard = false;
    bool isCanshowADReumseCheck = false;
    bool isInitializedInterstitial = false;
    bool isInitializedRewarded = false;

    public enum TYPEADS
    {
        LOAD_FAILED,
        WAIT_LOADING,
        LOAD_SUCC,
        WATCH_SUCC,
        WATCH_CLOSE,
        HARD
    };

    private void Awake()
    {
        Instance = this;
        isResumeShowAD = true;
    }

    void Start()
    {
        InitAds();
    }

    private void InitAds()
    {
        if (PlayerPrefs.GetInt(DataString.SETTING_TIME_ADS) == 0)
            ADtimeNormal = 45;
        else
            ADtimeNormal = 60;

        coroutineAOAResumeCheck = StartCoroutine(AOAResume("AOAResume", 0, 0));
        coroutineADTime = StartCoroutine(AOAResume("TimeNormal", ADtimeNormal, 0));

        if (PlayerPrefs.GetInt(DataString.SETTING_AOA) == 0)
        {
            AdSetting_Resume = 0;
        }
        else
            AdSetting_Resume = 1;

        InitializeIronSource();
        AppStateEventNotifier.AppStateChanged += OnAppStateChanged;

        if (!string.IsNullOrEmpty(AD_UNIT_ADMOD))
        {
            this.LoadAd();
        }
    }

    private void InitializeIronSource()
    {
#if UNITY_ANDROID
        string appKey = sdkKeyIS;
#elif UNITY_IPHONE
  string appKey = "YOUR_IOS_APP_KEY";
#else
  string appKey = "unexpected_platform";
#endif

        IronSource.Agent.validateIntegration();

        IronSource.Agent.setMetaData("is_test_suite", "enable");

        IronSource.Agent.setMetaData("is_child_directed", "yes");

        IronSourceConfig.Instance.setClientSideCallbacks(true);

        IronSourceEvents.onSdkInitializationCompletedEvent += SdkInitializationCompletedEvent;

        IronSource.Agent.init(appKey);

        IronSourceEvents.onImpressionSuccessEvent += ImpressionSuccessEvent;

        IronSourceEvents.onImpressionDataReadyEvent += ImpressionDataReadyEvent;
    }
    void SdkInitializationCompletedEvent()
    {
        HandleFireBase.PushEvent("Ads_Init_ISuccess");
        print("Ads_Init_ISuccess");
        isShowAds = GameData.instance.removeAds == 0;
        this.InitializeInterstitialAds();
        this.InitializeRewardedAds();
    }

    void ImpressionSuccessEvent(IronSourceImpressionData impressionData)
    {
        sendRevenueIronSourceToFirebase(impressionData);
    }

    void ImpressionDataReadyEvent(IronSourceImpressionData impressionData)
    {
        sendRevenueIronSourceToFirebase(impressionData);
    }

    void FixedUpdate()
    {
        if (!isShowAds)
            return;
        if (select_mode == 2)// THEO PENCENT
        {
            if (timeValue >= 0)
            {
                if (timeValue >= time_Ads_defualt)
                {
                    if (randomValue_defult >= pencent_show)
                    {
                        showIntertital();
                        timeValue = 0;
                    }
                    else
                    {
                        timeValue = 0;
                        randomValue_defult = UnityEngine.Random.Range(0, 100);
                    }
                }
                else
                {
                    timeValue += Time.fixedDeltaTime;
                }
            }
        }
        if (select_mode == 1) // theo random
        {
            if (timeValue >= 0)
            {
                if (timeValue >= time_Ads_defualt)
                {
                    if (randomCountValue >= randomValue_defult)
                    {
                        showIntertital();
                        timeValue = 0;
                    }
                    else
                    {
                        timeValue = 0;
                        randomCountValue++;
                    }
                }
                else
                {
                    timeValue += Time.fixedDeltaTime;
                }
            }
        }
        if (select_mode == 0) // theo tg
        {
            if (timeValue >= 0)
            {
                if (timeValue >= time_Ads_defualt)
                {
                    showIntertital();
                    timeValue = 0;
                }
                else
                {
                    timeValue += Time.fixedDeltaTime;
                }
            }
        }
    }

    public void showIntertital()
    {
        if (!isShowAds || GameData.instance.removeAds != 0)
            return;
        isShowAds =true;
        LoadIntertitialIronSource(); 
        isShowingIntertitial = true;
    }

    void LoadIntertitialIronSource()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
        }
        else
        {
            if (coroutineReloadInstertal != null)
                StopCoroutine(coroutineReloadInstertal);
            coroutineReloadInstertal = StartCoroutine(ReloadInstertal());
        }
    }

    IEnumerator ReloadInstertal()
    {
        yield return new WaitForSeconds(3f);
        while (GameData.instance.removeAds == 0)
        {
            if (IronSource.Agent.isInterstitialReady())
            {
                IronSource.Agent.showInterstitial();
                yield break;
            }
            yield return null;
        }
    }

    private void InitializeInterstitialAds()
    {
        // The handlers are added once: each close calls this again.
        if (isInitializedInterstitial)
            return;
        isInitializedInterstitial = true;
        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
    }
    void InterstitialAdReadyEvent()
    {
        HandleFireBase.PushEvent("Mod_InterReadyAll");
        LogDone("Inter_Ready suc");
    }

    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        LogDone("Ins_Load_Fail code: " + error.getErrorCode() + "msg: " + error.getDescription());
         
    }

    void InterstitialAdShowSucceededEvent()
    {
        LogDone("Inter_Show_Suc");
        HandleFireBase.PushEvent("Mod_InterShowSuc");
    }

    void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        isShowAds = false;
    }

    void InterstitialAdClickedEvent()
    {
        LogDone("Inter_Clicked");
        HandleFireBase.PushEvent("mod_click_inter");
        GameManager.instance.inClickAds = true;
    }

    void InterstitialAdOpenedEvent()
    {
        HandleFireBase.PushEvent("Mod_InterOpen");
        LogDone("Inter_OnOpen");
    }
    void InterstitialAdClosedEvent()
    {
        //show popup rate
        if (FindObjectOfType<WinDialog>() != null) FindObjectOfType<WinDialog>().ShowRateAndHomeOrContinueMsg();
        if (FindObjectOfType<Rate5>() != null) FindObjectOfType<Rate5>().ShowNoThanks();

        LogDone("Inter_OnClosed");
        this.InitializeInterstitialAds();
        if (select_mode == 1)// theo random
        {
            randomCountValue = 0;
            randomValue_defult = UnityEngine.Random.Range(randomAds_min_defualt, randomAds_Max_defualt);
        }
        if (select_mode == 2)// THEO PENCENT
        { 
            randomValue_defult = UnityEngine.Random.Range(0, 100);
        }
        isShowingIntertitial = false;
    }

    public void showVideoReward(System.Action<TYPEADS> _complete)
    {
        _OnComplete = _complete;
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            watchVideoSucc = false;
            IronSource.Agent.showRewardedVideo();
            if (_OnComplete != null)
                _OnComplete(TYPEADS.WAIT_LOADING);
        }
        else
        {
            dialogRequest.gameObject.SetActive(false);
            if (_mesengerDialog != null)
            {
                _mesengerDialog.SetText("No Video");
                _mesengerDialog.Show();
            }
        }
    }

    public bool IsAvailableVideo()
    {
       return IronSource.Agent.isRewardedVideoAvailable();
    }

    private void InitializeRewardedAds()
    {
        if (isInitializedRewarded)
            return;
        isInitializedRewarded = true;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdClickedEvent += RewardedVideoAdClickedEvent;
        IronSourceEvents.onRewardedVideoAdReadyEvent += RewardedVideoAdReadyEvent;
        IronSourceEvents.onRewardedVideoAdLoadFailedEvent += RewardedVideoAdLoadFailedEvent;
    }
    void RewardedVideoAdClickedEvent(IronSourcePlacement obj)
    {
        LogDone("RV_Click");
        GameManager.instance.inClickAds = true;
        HandleFireBase.PushEvent("mod_click_reward");
    }

    void RewardedVideoAdLoadFailedEvent(IronSourceError ironSourceError)
    {
        HandleFireBase.PushEvent("Ads_Failedding");
        LogDone("Rv_LoadFail code: " + ironSourceError.getErrorCode() + "msg: " + ironSourceError.getDescription());
    }

    void RewardedVideoAdReadyEvent()
    {
    }
    void RewardedVideoAdOpenedEvent()
    {
        HandleFireBase.PushEvent("Mod_AdsOpened");
        isShowingVideoReweard = true;
        LogDone("RV_OnOpen");
    }
    void RewardedVideoAdClosedEvent()
    {
        HandleFireBase.PushEvent("Mod_AdsClosed");
        LogDone("RV_OnClosed");
        StartCoroutine(HandleClose());
      
        isShowingVideoReweard = false;
        InitializeRewardedAds();

        if (_timerOutVideoReward != null)
        {
            StopCoroutine(_timerOutVideoReward);
            _timerOutVideoReward = null;
        }
    }
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        LogDone("Reward_Available");
        if (available)
            HandleFireBase.PushEvent("Mod_AdsReady");
    }
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        HandleFireBase.PushEvent("Mod_AdsWatchSucc");
        LogDone("Reward_Cpl");
         
        watchVideoSucc = true;
    }

    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        LogDone("RV_Fail code: " + error.getErrorCode() + "msg: " + error.getDescription());
    }

    IEnumerator DelayLoading(float time)
    {
        yield return new WaitForSeconds(time);
    }
    IEnumerator HandleClose()
    {
        yield return new WaitForSeconds(0.2f);
        dialogRequest.gameObject.SetActive(false);
        Typeads.Invoke(watchVideoSucc ? TYPEADS.WATCH_SUCC : TYPEADS.WATCH_CLOSE);
        {
            if (watchVideoSucc)
            {
                if (_OnComplete != null)
                    _OnComplete(TYPEADS.WATCH_SUCC);
            }
            else
            {
                if (_OnComplete == null)
                    showDialogMesseng("No Video");
                else
                {
                    _OnComplete(TYPEADS.WATCH_CLOSE);
                }
            }
               

        }
    }

    #region LOADDING
    IEnumerator WaitLoadingAds()
    {
        yield return new WaitForSeconds(15);
        HideLoading();
    }

    void HideLoading()
    {
        if (_canvasLoading != null)
        {
            DOTween.To(x => { _canvasLoading.alpha = x; }, _canvasLoading.alpha, 0, 0.5f).OnComplete(() =>
            {
                _canvasLoading.gameObject.SetActive(false);
            });
        }

    }
    void ShowLoading()
    {
        if (_canvasLoading != null)
        {
            _canvasLoading.gameObject.SetActive(true);
            DOTween.To(x => { _canvasLoading.alpha = x; }, _canvasLoading.alpha, 1, 0.5f).OnComplete(() =>
            {
                _canvasLoading.alpha = 0;
            });
        }
    }

    #endregion

    void LogDone(string mes)
    {
        if (enableLog)
            Debug.Log(mes);
    }

    void showDialogMesseng(string mes)
    {
        if (_mesengerDialog != null)
        {
            _mesengerDialog.SetText(mes);
            _mesengerDialog.Show();
        }
    }

    #region REMOTECONFI

    public void initRemoteConfig()
    {
        Task fetchTask =
        Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.FetchAsync(
                TimeSpan.Zero);
        fetchTask.ContinueWith(FetchComplete);
    }

    Task FetchDataAsync()
    {
        System.Collections.Generic.Dictionary<string, object> defaults =
            new System.Collections.Generic.Dictionary<string, object>();

        // These are the values that are used if we haven't fetched data from the
        // server
        // yet, or if we ask for values that the server doesn't have:
        defaults.Add("time_intertital", 45);
        defaults.Add("select_mode", 0);

        Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetDefaultsAsync(defaults)
            .ContinueWith((task) =>
            {
                return Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.FetchAsync(
                    TimeSpan.Zero);
            }).Unwrap().ContinueWith(FetchComplete);
        return null;
    }
    void FetchComplete(Task fetchTask)
    {

        if (Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.Info.LastFetchStatus !=
            Firebase.RemoteConfig.LastFetchStatus.Success)
        {
            return;
        }

        // Fetch successful. Parameter values must be activated to use.
        Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.ActivateAsync()
          .ContinueWithOnMainThread(task => {
              Debug.Log(String.Format("Remote data loaded and ready (last fetch time {0}).",
                                     Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.Info.FetchTime));
              //handle config 
              time_Ads_defualt = ((float)Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(KEY_TIMERADS).LongValue);
              randomAds_min_defualt = (int)Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(KEY_RANDOMADS).LongValue;
              randomAds_Max_defualt = (int)Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(KEY_RANDOMADS_MAX).LongValue;
              pencent_show_defualt = (int)Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(KEY_PENCENT).LongValue;
              select_mode = (int)Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(KEY_MODE).LongValue;
              Debug.Log("Remote data " + select_mode + "- " + time_Ads_defualt + "- " + randomAds_Max_defualt + "- " + randomAds_min_defualt);
              if (select_mode == 1) // theo random
              {
                  randomValue_defult = UnityEngine.Random.Range(randomAds_min_defualt, randomAds_Max_defualt);
              }
              if (select_mode == 2) // THEO PENCENT
              { 
                  pencent_show = UnityEngine.Random.Range(pencent_show_defualt - 10, pencent_show_defualt + 10);
              }
          });

    }
    #endregion

    #region SEND REVENUE

    void sendRevenueIronSourceToFirebase(IronSourceImpressionData adInfo)
    {
        if (HandleFireBase.Instance == null)
        {
            return;
        }

        if (adInfo == null)
        {
            return;
        }

        var param = new Parameter[19];

        var countryCodeMapper = new Dictionary<string, string>();
        countryCodeMapper.Add("US", "USA");
        countryCodeMapper.Add("DE", "DEU");
        countryCodeMapper.Add("GB", "GBR");
        param[0] = new Parameter("time_intertital", time_Ads_defualt.ToString());
        param[0] = new Parameter("time_intertital", time_Ads_defualt.ToString());
        if (adInfo.country != null)
        {
            param[1] = new Parameter("country",
                countryCodeMapper.ContainsKey(adInfo.country) ? countryCodeMapper[adInfo.country] : adInfo.country);
        }

    }

    void sendRevenueToIronSourceAdjust(IronSourceImpressionData impressionData)
    {
        double revenue = impressionData.revenue.GetValueOrDefault();
        if (revenue == 0)
            return;

    }

    public void sendRevenueAdmodToAdjust(string nameAD, AdValueEventArgs args)
    {
        AdValue adValue = args.AdValue;
        double revenue = adValue.Value / 1000000f;

    }

    public void sendRevenueAdmodToFirebase(string nameAD, AdValueEventArgs args)
    {
        AdValue adValue = args.AdValue;
        Parameter[] AdParameters = {
                    new Parameter(FirebaseAnalytics.ParameterAdFormat, nameAD),
                    new Parameter(FirebaseAnalytics.ParameterAdSource, "admob"),
                    new Parameter(FirebaseAnalytics.ParameterAdUnitName, AD_UNIT_ADMOD),
                    new Parameter(FirebaseAnalytics.ParameterCurrency, adValue.CurrencyCode),
                    new Parameter(FirebaseAnalytics.ParameterValue, adValue.Value / 1000000f)
            };
        FirebaseAnalytics.LogEvent("ad_revenue_sdk", AdParameters);

    }

    #endregion


    #region RESUME_ADS
    bool isCheckCanShowADResume()
    {
        if (isShowingIntertitial || isShowingVideoReweard)
            return false;
        else
            return true;
    }

    void UpdateTimerCanShowADIntertitial()
    {
        if (coroutineADTime != null)
            StopCoroutine(coroutineADTime);

        isCanShowAD = false;
        coroutineADTime = StartCoroutine(AOAResume("TimeNormal", ADtimeNormal, 0));
    }
    public void UpdateTimerCanShowADResumeWithAD()
    {
        if (coroutineAOAResumeCheck != null)
            StopCoroutine(coroutineAOAResumeCheck);

        isCanshowADReumseCheck = false;
        coroutineAOAResumeCheck = StartCoroutine(AOAResume("AOAResume", Timer_Resume, 0));
    }


    #endregion



    IEnumerator AOAResume(string log, int CanShowAdResume, float vaTimer)
    {
        var nameTimer = DateTime.Now.ToString("hh:mm:ss ss");
        Debug.Log("check-- " + log + "- Start- " + nameTimer);

        yield return new WaitForSecondsRealtime(CanShowAdResume);
        isCanshowADReumseCheck = true;

        Debug.Log("check-- " + log + "- END " + nameTimer);
    }

    public bool IsAdAvailable()
    {
        return isResumeShowAD;
    }

    [SerializeField] string AD_UNIT_ADMOD = "ca-app-pub-3940256099942544/3419835294";
    private AppOpenAd appOpenAdManager;
    private bool isShowingAd = false;
    private bool isResumeShowAD = false;

    // Load AppOpen Ad.
    public void LoadAd()
    {
        if (appOpenAdManager != null)
        {
            appOpenAdManager.Destroy();
            appOpenAdManager = null;
        }

        Debug.Log("Loading the app open ad.");

        var request = new AdRequest.Builder().Build();

        AppOpenAd.LoadAd(AD_UNIT_ADMOD, ScreenOrientation.Portrait, request, (appOpenAd, error) =>
        {
            if (error != null)
            {
                Debug.LogFormat("Failed to load the app open ad (reason: {0})", error.LoadAdError.GetMessage());
                return;
            }

            appOpenAdManager = appOpenAd;
            appOpenAdManager.OnAdDidDismissFullScreenContent += HandleAdDidDismissFullScreenContent;
            appOpenAdManager.OnAdFailedToPresentFullScreenContent += HandleAdFailedToPresentFullScreenContent;
            appOpenAdManager.OnAdDidPresentFullScreenContent += HandleAdDidPresentFullScreenContent;
            appOpenAdManager.OnAdDidRecordImpression += HandleAdDidRecordImpression;
        });
    }

    // Shows the ad.
    public void ShowAdIfAvailable()
    {
        if (isShowingIntertitial || isShowingVideoReweard)
            return;

        if (!isCheckCanShowADResume())
        {
            UpdateTimerCanShowADResumeWithAD();
            return;
        }

        if (appOpenAdManager == null)
        {
            UpdateTimerCanShowADResumeWithAD();
            return;
        }

        if (!IsAdAvailable())
        {
            UpdateTimerCanShowADResumeWithAD();
            return;
        }

        if (isShowingAd)
        {
            UpdateTimerCanShowADResumeWithAD();
            return;
        }

        appOpenAdManager.OnPaidEvent += HandlePaidEvent;

        isShowingAd = true;
        ConvertitemHelper.IsMonitorChangeBackground = false;
        appOpenAdManager.Show();
    }

    private void HandlePaidEvent(object sender, AdValueEventArgs args)
    {
        sendRevenueAdmodToFirebase("AOA", args);
        sendRevenueAdmodToAdjust("AOA", args);
    }

    private void OnAppStateChanged(AppState state)
    {
        if (state == AppState.Foreground)
            ShowAdIfAvailable();
    }

    #region FULLSCREEN CONTENT CALLBACKS
    private void HandleAdDidDismissFullScreenContent(object sender, EventArgs args)
    {
        Debug.Log("Closed app open ad");
        isShowingAd = false;
        // A shown ad is spent: the next resume needs a new one.
        this.LoadAd();
    }

    private void HandleAdFailedToPresentFullScreenContent(object sender, AdErrorEventArgs args)
    {
        Debug.LogFormat("Failed to present the ad (reason: {0})", args.AdError.GetMessage());
        isShowingAd = false;
    }

    private void HandleAdDidPresentFullScreenContent(object sender, EventArgs args)
    {
        Debug.Log("Displayed app open ad");

        isShowingAd = true;
    }


    private void HandleAdDidRecordImpression(object sender, EventArgs args)
    {
        Debug.Log("Recorded ad impression");
    }
    #endregion
}
