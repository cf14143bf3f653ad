// The menu's settings screen, coin shop (with its outfit / pose / coin tabs) and abilities screen, with the saved
// data (GameData) and the sound (SoundManager) they work on: the objects and inspector fields those scenes hold.
// Art is blank placeholders. MenuScene.Build calls MenuShops.Build.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MenuShops
{
	/// <summary>
	/// Fills the menu's settings screen and shop and adds the (closed) abilities screen. The shop stays in the
	/// scene faded out: ShopManager.Activate fades its ShopFade graphics in and out.
	/// </summary>
	public static void Build(MenuCanvas menu)
	{
		MenuShops.EnsureGameData();
		MenuShops.EnsureSoundManager();
		MenuShops.BuildSettings(menu.settingGroup, menu);
		MenuShops.BuildShop(menu.shopManager, menu);
		MenuShops.BuildAbilities(menu.transform);
	}

	/// <summary>
	/// The saved data lives for the whole run (one object, kept over scene loads).
	/// </summary>
	public static GameData EnsureGameData()
	{
		if (GameData.instance == null)
		{
			GameObject go = new GameObject("GameData");
			UnityEngine.Object.DontDestroyOnLoad(go);
			go.AddComponent<GameData>();
		}
		return GameData.instance;
	}

	/// <summary>
	/// SoundManager keeps itself over scene loads (its Awake), so it is made once: one music source, three
	/// effect sources and the six clips of its constants.
	/// </summary>
	public static SoundManager EnsureSoundManager()
	{
		if (SoundManager.Instance == null)
		{
			GameObject go = new GameObject("SoundManager");
			go.SetActive(false);
			SoundManager sound = go.AddComponent<SoundManager>();
			sound.musicSource = go.AddComponent<AudioSource>();
			sound.musicSource.loop = true;
			sound.musicSource.clip = AudioClip.Create("music", 44100 * 60, 1, 44100, false);
			sound._SoundSource = new AudioSource[] { go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>() };
			sound._ClipSound = new AudioClip[6];
			string[] names = { "click", "lose", "winner", "flag", "firework", "firework02" };
			for (int i = 0; i < names.Length; i++)
			{
				sound._ClipSound[i] = AudioClip.Create(names[i], 22050, 1, 44100, false);
			}
			go.SetActive(true);
		}
		return SoundManager.Instance;
	}

	private static void BuildSettings(SettingManager settings, MenuCanvas menu)
	{
		GameObject root = settings.gameObject;
		foreach (string toggle in new[] { "Sound", "Music", "Vibrate" })
		{
			Image image = MenuShops.Ui("Button" + toggle, root.transform).AddComponent<Image>();
			MenuScene.SetField(settings, "button" + toggle, image);
			MenuScene.SetField(settings, "on" + toggle, MenuShops.Art(toggle.ToLowerInvariant() + "_on"));
			MenuScene.SetField(settings, "off" + toggle, MenuShops.Art(toggle.ToLowerInvariant() + "_off"));
		}
		MenuShops.Click(root.transform.Find("ButtonSound").gameObject, settings.ButtonSetSound);
		MenuShops.Click(root.transform.Find("ButtonMusic").gameObject, settings.ButtonMussic);
		MenuShops.Click(root.transform.Find("ButtonVibrate").gameObject, settings.ButtonSetVibrate);
		Image fill = MenuShops.Ui("SlowMotionFill", root.transform).AddComponent<Image>();
		fill.type = Image.Type.Filled;
		MenuScene.SetField(settings, "slowMotionImageFill", fill);
		MenuShops.Button("ButtonSlowMotionUp", root.transform, settings.IncreaseSlowMotion);
		MenuShops.Button("ButtonSlowMotionDown", root.transform, settings.ReduceSlowMotion);
		MenuShops.Button("ButtonRate", root.transform, settings.ButtonRate);
		MenuShops.Button("ButtonFeedback", root.transform, settings.ButtonFeedback);
		MenuShops.Button("ButtonFollowUs", root.transform, settings.ButtonFollowUs);
		MenuShops.Button("ButtonPrivacy", root.transform, settings.ButtonPrivacy);
		MenuShops.Button("ButtonClose", root.transform, () => menu.ActivateSettingGroup(false));
	}

	private static void BuildShop(ShopManager shop, MenuCanvas menu)
	{
		GameObject root = shop.gameObject;
		GameObject background = MenuShops.Ui("Background", root.transform);
		background.AddComponent<Image>();
		MenuScene.SetField(shop, "background", background);
		MenuScene.SetField(shop, "info", MenuShops.Ui("Info", root.transform));
		Text money = MenuShops.Label("MoneyText", root.transform, "");
		shop.moneyText = money;
		shop.fadeExceptions = new CanvasRenderer[0];
		MenuShops.Button("ButtonClose", root.transform, () => menu.ActivateShopManager(false));

		// Tabs: one button each, with the icon that marks the open tab.
		string[] tabs = { "Outfit", "Pose", "Coin" };
		Action[] switches = { shop.SwitchToOutfit, shop.SwitchToPose, shop.SwitchToCoinGroup };
		for (int i = 0; i < tabs.Length; i++)
		{
			GameObject tab = MenuShops.Button("Tab" + tabs[i], root.transform, switches[i]);
			GameObject icon = MenuShops.Ui("Icon" + tabs[i], tab.transform);
			icon.AddComponent<Image>().sprite = MenuShops.Art("icon_" + tabs[i].ToLowerInvariant());
			icon.SetActive(false);
			MenuScene.SetField(shop, "icon" + tabs[i], icon);
		}

		// The outfit and pose tabs are the menu's outfit and stunt shops.
		menu.outfitCanvasManager.shopManager = shop;
		MenuScene.SetField(shop, "outfitGroup", menu.outfitCanvasManager);
		menu.stuntShopManager.shopManager = shop;
		MenuScene.SetField(shop, "stuntShopManager", menu.stuntShopManager);
		MenuScene.SetField(shop, "coinManager", MenuShops.BuildCoinGroup(root.transform, shop));

		// The dialogs' canvases: the two outfit dialogs share one, the two pose dialogs another.
		GameObject dialog = MenuShops.Ui("Dialog", root.transform);
		MenuScene.SetField(shop, "dialog", dialog);
		string[,] dialogs = { { "offOutfit", "dialogOutfit1", "dialogOutfit2" }, { "offPose", "dialogPose1", "dialogPose2" }, { "offCoin", "dialogCoin", null } };
		for (int i = 0; i < dialogs.GetLength(0); i++)
		{
			GameObject off = MenuShops.Ui(dialogs[i, 0], dialog.transform);
			off.SetActive(false);
			MenuScene.SetField(shop, dialogs[i, 0], off);
			for (int j = 1; j < 3 && dialogs[i, j] != null; j++)
			{
				MenuScene.SetField(shop, dialogs[i, j], MenuShops.Ui(dialogs[i, j], off.transform));
			}
		}

		// The coin effect counts the shown balance up from where moneyText stands.
		GameObject prefabs = MenuShops.Ui("Prefabs", root.transform);
		prefabs.SetActive(false);
		GameObject coin = MenuShops.Ui("Coin", prefabs.transform);
		coin.AddComponent<Image>().sprite = MenuShops.Art("coin");
		EffectMoreCoin effect = root.AddComponent<EffectMoreCoin>();
		MenuScene.SetField(effect, "manager", shop);
		MenuScene.SetField(effect, "rect", money.GetComponent<RectTransform>());
		MenuScene.SetField(effect, "coin", coin);

		// Shown, but its own graphics (background, balance, tabs, close) faded out until the menu opens the shop.
		foreach (Transform child in root.transform)
		{
			Graphic graphic = child.GetComponent<Graphic>();
			if (graphic != null)
			{
				child.gameObject.AddComponent<ShopFade>();
				graphic.canvasRenderer.SetAlpha(0f);
			}
		}
		root.SetActive(true);
	}

	private static CoinManager BuildCoinGroup(Transform shopRoot, ShopManager shop)
	{
		GameObject root = MenuShops.Ui("CoinGroup", shopRoot);
		root.SetActive(false);
		CoinManager coins = root.AddComponent<CoinManager>();
		MenuScene.SetField(coins, "shopManager", shop);
		MenuScene.SetField(coins, "claimText", MenuShops.Label("ClaimText", root.transform, ""));
		coins.notification = MenuShops.Ui("Notification", root.transform);
		RectTransform grid = MenuShops.Ui("Grid", root.transform).GetComponent<RectTransform>();
		MenuScene.SetField(coins, "grid", grid);
		// free: 100 coins every 5 minutes; video: 200 coins for a watched video; buy: 1000 coins for pack_1.
		CoinShopButton[] buttons =
		{
			MenuShops.CoinButton(grid, coins, "FreeCoins", "free", 5, 100, InAppManager.TYPE_INAPP.pack_1, "FREE"),
			MenuShops.CoinButton(grid, coins, "VideoCoins", "video", 0, 200, InAppManager.TYPE_INAPP.pack_1, "VIDEO"),
			MenuShops.CoinButton(grid, coins, "BuyCoins", "buy", 0, 1000, InAppManager.TYPE_INAPP.pack_1, "$0.99"),
		};
		MenuScene.SetField(coins, "coinShopButtons", buttons);
		return coins;
	}

	private static CoinShopButton CoinButton(Transform grid, CoinManager coins, string name, string state, int minute, int money, InAppManager.TYPE_INAPP idInap, string price)
	{
		GameObject root = MenuShops.Ui(name, grid);
		CoinShopButton coinButton = root.AddComponent<CoinShopButton>();
		MenuScene.SetField(coinButton, "state", Enum.Parse(typeof(CoinShopButton).GetNestedType("State", BindingFlags.NonPublic), state));
		MenuScene.SetField(coinButton, "manager", coins);
		MenuScene.SetField(coinButton, "minute", minute);
		MenuScene.SetField(coinButton, "money", money);
		MenuScene.SetField(coinButton, "idInap", idInap);
		MenuScene.SetField(coinButton, "iconText", MenuShops.Label("IconText", root.transform, "+" + money));
		MenuScene.SetField(coinButton, "priceText", MenuShops.Label("PriceText", root.transform, price));
		GameObject button = state == "buy"
			? MenuShops.Button("Button", root.transform, coinButton.ButtonBuy)
			: MenuShops.Button("Button", root.transform, coinButton.ButtonWatchVideo);
		MenuScene.SetField(coinButton, "button", button);
		GameObject cooldown = MenuShops.Ui("Cooldown", root.transform);
		MenuScene.SetField(coinButton, "cooldownText", MenuShops.Label("CooldownText", cooldown.transform, ""));
		MenuScene.SetField(coinButton, "cooldown", cooldown);
		return coinButton;
	}

	/// <summary>
	/// Three abilities of four levels above the starting one (prices 100, 200, 400, 800); the first level
	/// is unlocked, the rest locked. Each row: the price, four marks and the buy (+) and refund (-) buttons.
	/// </summary>
	private static AbilitiesCanvas BuildAbilities(Transform canvas)
	{
		GameObject root = MenuShops.Ui("Abilities", canvas);
		root.SetActive(false);
		AbilitiesCanvas abilities = root.AddComponent<AbilitiesCanvas>();
		abilities.moneyText = MenuShops.Label("MoneyText", root.transform, "");
		abilities.fadeExceptions = new CanvasRenderer[0];
		string[] names = { "speed", "power", "health" };
		int[] prices = { 0, 100, 200, 400, 800 };
		abilities.props = new AbilityProperty[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject row = MenuShops.Ui("Ability_" + names[i], root.transform);
			AbilityIndicator indicator = row.AddComponent<AbilityIndicator>();
			indicator.abilitiesCanvas = abilities;
			indicator.propertyName = names[i];
			indicator.priceText = MenuShops.Label("PriceText", row.transform, "");
			indicator.indicators = new Image[prices.Length - 1];
			for (int j = 0; j < indicator.indicators.Length; j++)
			{
				indicator.indicators[j] = MenuShops.Ui("Mark" + j, row.transform).AddComponent<Image>();
			}
			indicator.lockedColor = Color.gray;
			indicator.unlockedColor = Color.white;
			indicator.usedColor = Color.green;
			MenuShops.Button("ButtonPlus", row.transform, () => indicator.HandleClick(1));
			MenuShops.Button("ButtonMinus", row.transform, () => indicator.HandleClick(-1));
			AbilityProperty prop = new AbilityProperty { propertyName = names[i], drawer = indicator, levels = new SkillPeace[prices.Length] };
			for (int j = 0; j < prices.Length; j++)
			{
				SkillIndicatorState state = j == 0 ? SkillIndicatorState.used : (j == 1 ? SkillIndicatorState.unlocked : SkillIndicatorState.locked);
				prop.levels[j] = new SkillPeace { id = j, state = (int)state, price = prices[j], value = 1f + 0.25f * j };
			}
			indicator.property = prop;
			abilities.props[i] = prop;
		}
		return abilities;
	}

	private static GameObject Ui(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go;
	}

	private static Text Label(string name, Transform parent, string text)
	{
		Text label = MenuShops.Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	private static GameObject Button(string name, Transform parent, Action onClick)
	{
		GameObject go = MenuShops.Ui(name, parent);
		go.AddComponent<Image>();
		MenuShops.Click(go, onClick);
		return go;
	}

	private static void Click(GameObject go, Action onClick)
	{
		go.AddComponent<Button>().onClick.AddListener(() => onClick());
	}

	private static Sprite Art(string name)
	{
		Sprite sprite = MenuScene.Sprite(64, 64);
		sprite.name = name;
		return sprite;
	}
}
