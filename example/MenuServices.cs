// The game's services that the menu scene brings and that then stay for the whole run (kept over scene loads,
// made once): analytics (HandleFireBase), the ads manager with its own canvas, the ElbeRix ad manager with its
// consent canvas, the cross-promotion with its notification, and the purchase manager.
using BraneNor.CrossPromo;
using ElbeRix.Common;
using ElbeRix.Data;
using ElbeRix.Monetization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Sets up, once per run, the services that outlive scene loads. Build makes each service only when
/// its instance is missing, so calling it on every menu load leaves existing services alone. For
/// the cross-promotion it checks for any active CrossPromoManager instead. Each builder creates its
/// root inactive, adds and wires the components and child objects, and switches it on last.
/// BuildElbeRix and BuildCrossPromo return their manager without keeping it over loads, so Build
/// adds DontDestroyOnLoad itself.
/// </summary>
public static class MenuServices
{
	public static void Build()
	{
		if (HandleFireBase.Instance == null)
		{
			// HandleFireBase gets a bare object of its own with no fields set.
			new GameObject("HandleFireBase").AddComponent<HandleFireBase>();
		}
		if (AdsManager.Instance == null)
		{
			GameObject root = new GameObject("AdsManager");
			// Unity defers Awake and OnEnable of components added to an inactive object until it
			// is activated, so every reference below is in place before the AdsManager wakes.
			root.SetActive(false);
			// DontDestroyOnLoad works on root objects, and this one has no parent.
			Object.DontDestroyOnLoad(root);
			root.AddComponent<Canvas>();
			AdsManager ads = root.AddComponent<AdsManager>();
			GameObject dialog = MenuScene.Child(root.transform, "MessageDialog");
			ads._mesengerDialog = dialog.AddComponent<RootDialog>();
			ads._mesengerDialog.messageText = MenuScene.Child(dialog.transform, "Text").AddComponent<Text>();
			// The dialog, loading group, request text and request button all start hidden, even
			// though the root itself is switched on at the end.
			dialog.SetActive(false);
			ads._canvasLoading = MenuScene.Child(root.transform, "Loading").AddComponent<CanvasGroup>();
			ads._canvasLoading.gameObject.SetActive(false);
			ads.dialogRequest = MenuScene.Child(root.transform, "RequestText").AddComponent<Text>();
			ads.dialogRequest.gameObject.SetActive(false);
			ads.buttonRequest = MenuScene.Child(root.transform, "RequestButton");
			ads.buttonRequest.AddComponent<Button>();
			ads.buttonRequest.SetActive(false);
			root.SetActive(true);
		}
		if (ElbeRixInstance.instance == null)
		{
			// BuildElbeRix leaves its result bound to the scene, so persistence is added here.
			Object.DontDestroyOnLoad(MenuServices.BuildElbeRix().gameObject);
		}
		// The check looks for any active CrossPromoManager in the loaded scenes rather than for a
		// static instance.
		if (Object.FindObjectOfType<CrossPromoManager>() == null)
		{
			Object.DontDestroyOnLoad(MenuServices.BuildCrossPromo(true).gameObject);
		}
		if (InAppManager.Instance == null)
		{
			GameObject purchases = new GameObject("InAppManager");
			Object.DontDestroyOnLoad(purchases);
			purchases.AddComponent<InAppManager>();
		}
	}

	public static ElbeRixInstance BuildElbeRix()
	{
		// The consent canvas is built inactive and is never switched on here; only its Transform
		// is handed over, as consentDialogCanvasPrefab.
		GameObject prefab = new GameObject("ConsentCanvas");
		prefab.SetActive(false);
		ConsentDialogCanvas canvas = prefab.AddComponent<ConsentDialogCanvas>();
		canvas.canvasRoot = prefab;
		// The two question groups get both Yes and No handlers and the four answer groups get only
		// Ok, because ConsentGroup chooses its buttons by whether no is null.
		canvas.dataDisableConsentGroup = MenuServices.ConsentGroup(prefab, "DataDisableConsent", canvas.HandleDataDisableConsentYesClick, canvas.HandleDataDisableConsentNoClick);
		canvas.dataDisableYesGroup = MenuServices.ConsentGroup(prefab, "DataDisableYes", canvas.HandleDataDisableYesOkClick);
		canvas.dataDisableNoGroup = MenuServices.ConsentGroup(prefab, "DataDisableNo", canvas.HandleDataDisableNoOkClick);
		canvas.blockConsentGroup = MenuServices.ConsentGroup(prefab, "Consent", canvas.HandleBlockConsentYesClick, canvas.HandleBlockConsentNoClick);
		canvas.blockYesGroup = MenuServices.ConsentGroup(prefab, "Yes", canvas.HandleBlockYesOkClick);
		canvas.blockNoGroup = MenuServices.ConsentGroup(prefab, "No", canvas.HandleBlockNoOkClick);
		GameObject root = new GameObject("ElbeRix");
		root.SetActive(false);
		ElbeRixInstance elbeRix = root.AddComponent<ElbeRixInstance>();
		elbeRix.utilsManager = root.AddComponent<FUtils>();
		elbeRix.jsonManager = root.AddComponent<JSONManager>();
		elbeRix.ipManager = root.AddComponent<IPManager>();
		elbeRix.adManager = root.AddComponent<AdManagers>();
		// The ad manager's provider and consent dialog sit on the same ElbeRix object as the
		// manager itself.
		elbeRix.adManager.adProvider = root.AddComponent<AppodealAdProvider>();
		elbeRix.adManager.consentDialog = root.AddComponent<ConsentDialog>();
		elbeRix.adManager.consentDialog.consentDialogCanvasPrefab = prefab.transform;
		root.SetActive(true);
		return elbeRix;
	}

	// A hidden group of the consent canvas: the question with its Yes and No buttons, or an answer with its Ok button.
	static GameObject ConsentGroup(GameObject canvas, string name, UnityAction yesOrOk, UnityAction no = null)
	{
		GameObject group = MenuScene.Child(canvas.transform, name);
		group.SetActive(false);
		// Without no there is one button, named Ok with text OK, calling yesOrOk; with no there is
		// a Yes button here plus a No button below.
		MenuScene.Button(group.transform, no == null ? "Ok" : "Yes", no == null ? "OK" : "Yes", yesOrOk);
		if (no != null)
		{
			MenuScene.Button(group.transform, "No", "No", no);
		}
		return group;
	}

	public static CrossPromoManager BuildCrossPromo(bool automaticStart)
	{
		GameObject root = new GameObject("CrossPromo");
		root.SetActive(false);
		CrossPromoManager manager = root.AddComponent<CrossPromoManager>();
		manager.automaticStart = automaticStart;
		GameObject notification = MenuScene.Child(root.transform, "Interstitial");
		notification.SetActive(false);
		// One target serves both screen orientations, since the canvas's horizontal and vertical
		// interstitial targets below point to the same object.
		CrossPromoInterstitialTarget target = new CrossPromoInterstitialTarget { notificationRootGameObject = notification };
		target.interstitialImage = MenuScene.Child(notification.transform, "Image").AddComponent<Image>();
		target.appIconImage = MenuScene.Child(notification.transform, "Icon").AddComponent<Image>();
		target.appNameText = MenuScene.Child(notification.transform, "Name").AddComponent<Text>();
		target.developerNameText = MenuScene.Child(notification.transform, "Developer").AddComponent<Text>();
		target.closeButton = MenuScene.Child(notification.transform, "Close").AddComponent<Button>();
		target.openButton = MenuScene.Child(notification.transform, "Open").AddComponent<Button>();
		manager.crossPromoCanvas = root.AddComponent<CrossPromoCanvas>();
		manager.crossPromoCanvas.horizontalInterstitialTarget = target;
		manager.crossPromoCanvas.verticalInterstitialTarget = target;
		root.SetActive(true);
		return manager;
	}
}
