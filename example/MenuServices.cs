// The game's services that the menu scene brings and that then stay for the whole run (kept over scene loads,
// made once): analytics (HandleFireBase), the ads manager with its own canvas, the ElbeRix ad manager with its
// consent canvas, and the purchase manager.
using ElbeRix.Common;
using ElbeRix.Data;
using ElbeRix.Monetization;
using UnityEngine;
using UnityEngine.UI;

public static class MenuServices
{
	public static void Build()
	{
		if (HandleFireBase.Instance == null)
		{
			new GameObject("HandleFireBase").AddComponent<HandleFireBase>();
		}
		if (AdsManager.Instance == null)
		{
			GameObject root = new GameObject("AdsManager");
			root.SetActive(false);
			Object.DontDestroyOnLoad(root);
			root.AddComponent<Canvas>();
			AdsManager ads = root.AddComponent<AdsManager>();
			GameObject dialog = MenuScene.Child(root.transform, "MessageDialog");
			ads._mesengerDialog = dialog.AddComponent<RootDialog>();
			ads._mesengerDialog.messageText = MenuScene.Child(dialog.transform, "Text").AddComponent<Text>();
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
			Object.DontDestroyOnLoad(MenuServices.BuildElbeRix().gameObject);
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
		GameObject prefab = new GameObject("ConsentCanvas");
		prefab.SetActive(false);
		ConsentDialogCanvas canvas = prefab.AddComponent<ConsentDialogCanvas>();
		canvas.canvasRoot = prefab;
		canvas.blockConsentGroup = MenuScene.Child(prefab.transform, "Consent");
		canvas.blockYesGroup = MenuScene.Child(prefab.transform, "Yes");
		canvas.blockNoGroup = MenuScene.Child(prefab.transform, "No");
		GameObject root = new GameObject("ElbeRix");
		root.SetActive(false);
		ElbeRixInstance elbeRix = root.AddComponent<ElbeRixInstance>();
		elbeRix.utilsManager = root.AddComponent<FUtils>();
		elbeRix.jsonManager = root.AddComponent<JSONManager>();
		elbeRix.ipManager = root.AddComponent<IPManager>();
		elbeRix.adManager = root.AddComponent<AdManagers>();
		elbeRix.adManager.adProvider = root.AddComponent<AppodealAdProvider>();
		elbeRix.adManager.consentDialog = root.AddComponent<ConsentDialog>();
		elbeRix.adManager.consentDialog.consentDialogCanvasPrefab = prefab.transform;
		root.SetActive(true);
		return elbeRix;
	}
}
