// The game's services that the menu scene brings and that then stay for the whole run (kept over scene loads,
// made once): the analytics helper (HandleFireBase), the ads manager with its own canvas (the message dialog, the
// loading cover and the request text and button) and the purchase manager. MenuScene.Build calls MenuServices.Build.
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
			GameObject dialog = MenuServices.Ui("MessageDialog", root.transform);
			ads._mesengerDialog = dialog.AddComponent<RootDialog>();
			ads._mesengerDialog.messageText = MenuServices.Ui("Text", dialog.transform).AddComponent<Text>();
			dialog.SetActive(false);
			ads._canvasLoading = MenuServices.Ui("Loading", root.transform).AddComponent<CanvasGroup>();
			ads._canvasLoading.gameObject.SetActive(false);
			ads.dialogRequest = MenuServices.Ui("RequestText", root.transform).AddComponent<Text>();
			ads.dialogRequest.gameObject.SetActive(false);
			ads.buttonRequest = MenuServices.Ui("RequestButton", root.transform);
			ads.buttonRequest.AddComponent<Button>();
			ads.buttonRequest.SetActive(false);
			root.SetActive(true);
		}
		if (InAppManager.Instance == null)
		{
			GameObject purchases = new GameObject("InAppManager");
			Object.DontDestroyOnLoad(purchases);
			purchases.AddComponent<InAppManager>();
		}
	}

	private static GameObject Ui(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go;
	}
}
