// The menu's settings screen and coin shop (with its outfit / pose / coin tabs), a level's abilities screen, with the
// saved data (GameData) and the sound (SoundManager) they work on. MenuScene.Build calls MenuShops.Build.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class MenuShops
{
	public static void Build(MenuCanvas menu)
	{
		MenuShops.EnsureGameData();
		MenuShops.EnsureSoundManager();
		MenuShops.BuildSettings(menu.settingGroup, menu);
		MenuShops.BuildShop(menu.shopManager, menu);
		// The "No ads" popup buys remove_ads as the coin shop's buy buttons buy their packs.
		MenuShops.CoinButton(menu.removeAdsPopup.transform, menu.shopManager.GetComponentInChildren<CoinManager>(true), "BuyRemoveAds", "buy", 0, 0, InAppManager.TYPE_INAPP.remove_ads, null);
	}

	// The saved data lives for the whole run (one object, kept over scene loads).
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

	// Made once (it keeps itself over scene loads): a music source, three effect sources and its six clips.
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
			sound._ClipSound = Array.ConvertAll(new[] { "click", "lose", "winner", "flag", "firework", "firework02" }, name => AudioClip.Create(name, 22050, 1, 44100, false));
			go.SetActive(true);
		}
		return SoundManager.Instance;
	}

	private static void BuildSettings(SettingManager settings, MenuCanvas menu)
	{
		Transform root = settings.transform;
		string[] toggles = { "Sound", "Music", "Vibrate" };
		UnityAction[] clicks = { settings.ButtonSetSound, settings.ButtonMussic, settings.ButtonSetVibrate };
		for (int i = 0; i < toggles.Length; i++)
		{
			MenuScene.SetField(settings, "button" + toggles[i], MenuScene.Button(root, "Button" + toggles[i], null, clicks[i]).image);
			MenuScene.SetField(settings, "on" + toggles[i], MenuShops.Art(toggles[i].ToLowerInvariant() + "_on"));
			MenuScene.SetField(settings, "off" + toggles[i], MenuShops.Art(toggles[i].ToLowerInvariant() + "_off"));
		}
		Image fill = MenuScene.Image(root, "SlowMotionFill");
		fill.type = Image.Type.Filled;
		MenuScene.SetField(settings, "slowMotionImageFill", fill);
		MenuScene.Button(root, "ButtonSlowMotionUp", null, settings.IncreaseSlowMotion);
		MenuScene.Button(root, "ButtonSlowMotionDown", null, settings.ReduceSlowMotion);
		MenuScene.Button(root, "ButtonRate", null, settings.ButtonRate);
		MenuScene.Button(root, "ButtonFeedback", null, settings.ButtonFeedback);
		MenuScene.Button(root, "ButtonFollowUs", null, settings.ButtonFollowUs);
		MenuScene.Button(root, "ButtonPrivacy", null, settings.ButtonPrivacy);
		MenuScene.Button(root, "ButtonClose", null, () => menu.ActivateSettingGroup(false));
	}

	// The shop stays in the scene faded out: ShopManager.Activate fades its ShopFade graphics in and out.
	private static void BuildShop(ShopManager shop, MenuCanvas menu)
	{
		Transform root = shop.transform;
		MenuScene.SetField(shop, "background", MenuScene.Image(root, "Background").gameObject);
		MenuScene.SetField(shop, "info", MenuScene.Child(root, "Info"));
		// The balance is the menu's coin counter.
		Text money = menu.coinGroup.transform.Find("TextCoin").GetComponent<Text>();
		shop.moneyText = money;
		shop.fadeExceptions = new CanvasRenderer[0];
		MenuScene.Button(root, "ButtonClose", null, () => menu.ActivateShopManager(false));

		// Tabs: one button each, with the icon that marks the open tab.
		string[] tabs = { "Outfit", "Pose", "Coin" };
		UnityAction[] switches = { shop.SwitchToOutfit, shop.SwitchToPose, shop.SwitchToCoinGroup };
		for (int i = 0; i < tabs.Length; i++)
		{
			Image icon = MenuScene.Image(MenuScene.Button(root, "Tab" + tabs[i], null, switches[i]).transform, "Icon" + tabs[i]);
			icon.sprite = MenuShops.Art("icon_" + tabs[i].ToLowerInvariant());
			icon.gameObject.SetActive(false);
			MenuScene.SetField(shop, "icon" + tabs[i], icon.gameObject);
		}

		// The outfit and pose tabs are the menu's outfit and stunt shops.
		menu.outfitCanvasManager.shopManager = shop;
		MenuScene.SetField(shop, "outfitGroup", menu.outfitCanvasManager);
		menu.stuntShopManager.shopManager = shop;
		MenuScene.SetField(shop, "stuntShopManager", menu.stuntShopManager);
		MenuScene.SetField(shop, "coinManager", MenuShops.BuildCoinGroup(root, shop));

		// The dialogs' canvases: the two outfit dialogs share one, the two pose dialogs another.
		MenuShops.BuildDialogs(shop);

		// The coin effect counts the shown balance up from where moneyText stands.
		GameObject prefabs = MenuScene.Child(root, "Prefabs");
		prefabs.SetActive(false);
		EffectMoreCoin effect = shop.gameObject.AddComponent<EffectMoreCoin>();
		MenuScene.SetField(effect, "manager", shop);
		MenuScene.SetField(effect, "rect", money.rectTransform);
		Image coin = MenuScene.Image(prefabs.transform, "Coin");
		coin.sprite = MenuShops.Art("coin");
		MenuScene.SetField(effect, "coin", coin.gameObject);

		// Shown, but its own graphics (background, balance, tabs, close) faded out until the menu opens the shop.
		foreach (Transform child in root)
		{
			Graphic graphic = child.GetComponent<Graphic>();
			if (graphic != null)
			{
				child.gameObject.AddComponent<ShopFade>();
				graphic.canvasRenderer.SetAlpha(0f);
			}
		}
		shop.gameObject.SetActive(true);
	}

	// A shop's dialogs (the menu's shop or a level's), each under its canvas, as the ShopManager fields name them.
	internal static Transform BuildDialogs(ShopManager shop)
	{
		GameObject dialog = MenuScene.Child(shop.transform, "Dialog");
		MenuScene.SetField(shop, "dialog", dialog);
		string[][] dialogs = { new[] { "offOutfit", "dialogOutfit1", "dialogOutfit2" }, new[] { "offPose", "dialogPose1", "dialogPose2" }, new[] { "offCoin", "dialogCoin" } };
		foreach (string[] names in dialogs)
		{
			GameObject off = MenuScene.Child(dialog.transform, names[0]);
			off.SetActive(false);
			MenuScene.SetField(shop, names[0], off);
			for (int j = 1; j < names.Length; j++)
			{
				MenuScene.SetField(shop, names[j], MenuScene.Child(off.transform, names[j]));
			}
		}
		return dialog.transform;
	}

	private static CoinManager BuildCoinGroup(Transform shopRoot, ShopManager shop)
	{
		GameObject root = MenuScene.Child(shopRoot, "CoinGroup");
		root.SetActive(false);
		CoinManager coins = root.AddComponent<CoinManager>();
		MenuScene.SetField(coins, "shopManager", shop);
		MenuScene.SetField(coins, "claimText", MenuScene.Text(root.transform, "ClaimText"));
		coins.notification = MenuScene.Child(root.transform, "Notification");
		RectTransform grid = MenuScene.Child(root.transform, "Grid").GetComponent<RectTransform>();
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
		GameObject root = MenuScene.Child(grid, name);
		CoinShopButton coinButton = root.AddComponent<CoinShopButton>();
		MenuScene.SetField(coinButton, "state", Enum.Parse(typeof(CoinShopButton).GetNestedType("State", BindingFlags.NonPublic), state));
		MenuScene.SetField(coinButton, "manager", coins);
		MenuScene.SetField(coinButton, "minute", minute);
		MenuScene.SetField(coinButton, "money", money);
		MenuScene.SetField(coinButton, "idInap", idInap);
		MenuScene.SetField(coinButton, "iconText", MenuScene.Text(root.transform, "IconText", "+" + money));
		MenuScene.SetField(coinButton, "priceText", MenuScene.Text(root.transform, "PriceText", price));
		if (state == "buy")
		{
			MenuScene.SetField(root.transform.Find("PriceText").gameObject.AddComponent<LocalPriceInapp>(), "Type_productID", idInap);
		}
		MenuScene.SetField(coinButton, "button", MenuScene.Button(root.transform, "Button", null, state == "buy" ? coinButton.ButtonBuy : coinButton.ButtonWatchVideo).gameObject);
		GameObject cooldown = MenuScene.Child(root.transform, "Cooldown");
		MenuScene.SetField(coinButton, "cooldownText", MenuScene.Text(cooldown.transform, "CooldownText"));
		MenuScene.SetField(coinButton, "cooldown", cooldown);
		return coinButton;
	}

	// A level's three abilities, each a row with the price, four marks and the buy (+) and refund (-) buttons. Of the
	// levels (prices 0, 100, 200, 400, 800) the first is used, the next unlocked, the rest locked.
	internal static AbilitiesCanvas BuildAbilities(CanvasManager canvas)
	{
		GameObject root = MenuScene.Child(canvas.transform, "Abilities");
		root.SetActive(false);
		AbilitiesCanvas abilities = root.AddComponent<AbilitiesCanvas>();
		abilities.moneyText = MenuScene.Text(root.transform, "MoneyText");
		MenuScene.Button(root.transform, "ButtonClose", null, () => canvas.ActivateAbilitiesCanvas(false));
		abilities.fadeExceptions = new CanvasRenderer[0];
		string[] names = { "speed", "power", "health" };
		int[] prices = { 0, 100, 200, 400, 800 };
		abilities.props = new AbilityProperty[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject row = MenuScene.Child(root.transform, "Ability_" + names[i]);
			AbilityIndicator indicator = row.AddComponent<AbilityIndicator>();
			indicator.abilitiesCanvas = abilities;
			indicator.propertyName = names[i];
			indicator.priceText = MenuScene.Text(row.transform, "PriceText");
			indicator.indicators = new Image[prices.Length - 1];
			for (int j = 0; j < indicator.indicators.Length; j++)
			{
				indicator.indicators[j] = MenuScene.Image(row.transform, "Mark" + j);
			}
			indicator.lockedColor = Color.gray;
			indicator.unlockedColor = Color.white;
			indicator.usedColor = Color.green;
			MenuScene.Button(row.transform, "ButtonPlus", null, () => indicator.HandleClick(1));
			MenuScene.Button(row.transform, "ButtonMinus", null, () => indicator.HandleClick(-1));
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

	private static Sprite Art(string name)
	{
		Sprite sprite = MenuScene.Sprite(64, 64);
		sprite.name = name;
		return sprite;
	}
}
