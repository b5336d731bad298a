/*
 * Builds scene 1 by creating the camera, canvas and FFGameManager, then the HUD, four order slots
 * with their flying coins, and fifty level buttons. After that it builds the kitchen through
 * BuildKitchen, then the target, result, pause and power-up panels, and last the shop. Each script
 * is given its objects and sounds, and most are also registered on gm or on a manager so the
 * scripts can reach one another. Order matters: levelManager.levels has to be filled before
 * BuildKitchen, which writes itemsForUnlock on levels 1 to 10. Several button callbacks are
 * lambdas over a variable assigned after the button exists, because the script lives on that
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

// Scene 1 of the default build, the fast-food kitchen, as the Inspector would have set it: the hub
// FFGameManager and what it holds, except the kitchen itself (FastFoodScene.Kitchen.cs). Layout of
// what the scripts reach by index:
//   Level n: child 1 the number Text, children 2..4 the stars (LevelFF, LevelManagerFF).
//   Target Screen: child 1 level Text, child 2 child 1 minimum earning Text, child 3 child 0 customers Text.
//   Loading: children 0 and 1 carry a TransitionMove (LevelFF).
//   Coins: child 0 child 0 the coins Text (CoinsFF). Score: child 1 Text. Clock: child 2 minutes, child 3 seconds.
//   Customers: child 0 customer icon, child 2 served Text, child 3 "/total" Text.
//   Order n: child 0 the bubble: 0 timer, 1 cake, 2 burger (6 parts), 3 hot dog (4 parts), 4 drink, 5 fries (OrderFF).
//   Level Complete / Level Fail: children 0..2 stars, 3 child 1 coins Text, 4 child 1 (served, "/total"),
//   4 child 2 child 0 score Text (GameOverFF); each sits in its own cover, which the script shows.
public static partial class FastFoodScene
{
	public static void Build()
	{
		// The camera is tagged MainCamera and becomes the canvas's world camera.
		var camera = Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
		var canvas = Obj("Canvas", tag: "Canvas");
		canvas.layer = LayerMask.NameToLayer("UI");
		Add<Canvas>(canvas).worldCamera = camera;
		Add<JsonDataHandler>(Obj("JsonDataHandler"));
		// A parentless source becomes a scene root, and most sound-playing scripts below share it.
		var sound = Audio("Sound Source", null);

		var gm = Add<FFGameManager>(Obj("GameManager"));
		gm.camera = camera;
		// Each music source gets a clip named after itself.
		gm.gamePlayMusic = Audio("Game Play Music", null, "Game Play Music");
		gm.levelSelectionMusic = Audio("Level Selection Music", null, "Level Selection Music");

		// The HUD: coins, score, clock, customers, and the buttons of the running level.
		var hud = Obj("HUD", canvas);
		var ui = Add<UiManagerFF>(hud);
		ui.ffGameManager = gm;
		gm.uiManagerFF = ui;

		var coinsGo = Obj("Coins", hud);
		// The coins text sits inside Coin Bar, two levels below Coins.
		Txt("Coins Text", Img("Coin Bar", coinsGo).gameObject, "0");
		var coins = Add<CoinsFF>(coinsGo);
		coins.uiManagerff = ui;
		coins.coinsAnims = Anim(coinsGo, "Coin Bar");
		coins.addCoinsSound = Sound("Add Coins");
		coins.addCoinsSource = sound;
		ui.coins = coinsGo;

		var scoreGo = Obj("Score", hud);
		Img("Score Icon", scoreGo);
		Txt("Score Text", scoreGo, "0");
		var score = Add<ScoreFF>(scoreGo);
		score.uiManagerff = ui;
		score.scoreAnims = Anim(scoreGo, "Coin Bar");
		score.addScoreSound = Sound("Add Score");
		score.addScoreSource = sound;
		ui.score = scoreGo;

		var clockGo = Obj("Clock", hud);
		Img("Clock Icon", clockGo);
		Img("Clock Bar", clockGo);
		Txt("Minutes", clockGo, "0:");
		Txt("Seconds", clockGo, "00");
		var clock = Add<ClockFF>(clockGo);
		clock.uiManagerFF = ui;
		clock.clockSound = Sound("Clock Tick");
		clock.clockSource = sound;
		ui.timer = clockGo;

		var customersGo = Obj("Customers", hud);
		Img("Customer Icon", customersGo, "c0");
		Img("Customer Bar", customersGo);
		Txt("Served", customersGo, "0");
		Txt("Total", customersGo, "/0");
		Add<CustomersCountFF>(customersGo).uiManagerff = ui;
		ui.customerCount = customersGo;

		PauseScriptFF pause = null;
		var pauseButton = Btn("Pause", hud, () => pause.pauseButtonClicked()).gameObject;
		pause = Add<PauseScriptFF>(pauseButton);
		Btn("Shop", hud, ui.OpenUpgradeMenu);
		// gm keeps the Animation of the ad button rather than the button.
		gm.adButton = Anim(Btn("Ad Button", hud, ui.clickOnAdButton).gameObject, "Ad Button");

		// The four order slots; a customer comes into a slot when OrderManagerFF loads an order.
		var ordersGo = Obj("Orders", canvas);
		var orderManager = Add<OrderManagerFF>(ordersGo);
		orderManager.ffGameManager = gm;
		orderManager.orders = new GameObject[4];
		gm.orderManagerFF = orderManager;
		var coinAnimations = Obj("Coin Animations", canvas);
		var coinsAnimationManager = Add<CoinsAnimationManagerFF>(coinAnimations);
		coinsAnimationManager.ffGameManager = gm;
		coinsAnimationManager.coins = new GameObject[4];
		gm.coinsAnimationManagerFF = coinsAnimationManager;
		for (int i = 0; i < 4; i++)
		{
			// The four orders sit at x 300, 700, 1100 and 1500 on y 900. Their tags 0 to 3 match
			// their index in orderManager.orders.
			var order = Img("Order " + (i + 1), ordersGo, "0").gameObject;
			order.tag = i.ToString();
			order.transform.position = new Vector3(300 + 400 * i, 900, 0);
			var bubble = Img("Bubble", order).gameObject;
			Img("Timer", bubble);
			Img("Cake", bubble, "Cake");
			var burger = Obj("Burger", bubble);
			for (int p = 0; p < 6; p++) Img("Burger Part " + (p + 1), burger);
			var hotDog = Obj("Hot Dog", bubble);
			for (int p = 0; p < 4; p++) Img("Hot Dog Part " + (p + 1), hotDog);
			Img("Drink", bubble);
			Img("Fries", bubble);
			// The bubble and the whole order start hidden.
			bubble.SetActive(false);
			var eyes = Img("Eyes", order, "Eyes").gameObject;   // the customer blinks
			Add<EyesMovement>(eyes).dumy = eyes;
			var animator = Add<Animator>(order);
			// Each state clip lasts 0.5 s and ends with an event: showOrder when the order opens,
			// orderHasBeenTerminated when it closes.
			animator.AddBoolClip("Open", true, NewClip("Order Open", 0.5f, ("showOrder", 0.5f)));
			animator.AddBoolClip("Close", true, NewClip("Order Close", 0.5f, ("orderHasBeenTerminated", 0.5f)));
			// Box makes a trigger by default, 200 by 200 around the customer.
			Box(order, 200, 200);
			Add<OrderTriggerFF>(order);
			Add<ItemSpecificationsFF>(order);   // a plate's trigger script reads it on whatever it touches
			var orderFF = Add<OrderFF>(order);
			orderFF.orderManagerFF = orderManager;
			orderFF.orderAppearSource = sound;
			orderFF.orderAppearSound = Sound("Customer Comes");
			orderFF.orderDisappearSound = Sound("Customer Leaves");
			order.SetActive(false);
			orderManager.orders[i] = order;

			// The coins that fly from a paid order to the coins bar (a clip named like the object).
			var flyingCoins = Img("Coins " + (i + 1), coinAnimations, "Coins").gameObject;
			// The flying coins start on their own order, and their single clip is named like the
			// object, for example "Coins 3".
			flyingCoins.transform.position = order.transform.position;
			Anim(flyingCoins, flyingCoins.name);
			var coinsScript = Add<CoinsAnimationScriptFF>(flyingCoins);
			coinsScript.coinsAnimationManagerff = coinsAnimationManager;
			coinsScript.coinsBar = coinsGo;
			flyingCoins.SetActive(false);
			coinsAnimationManager.coins[i] = flyingCoins;
		}

		// Level selection: 50 buttons; customers, minutes and minimum earning rise with the level.
		var selection = Obj("Level Selection", canvas);
		var levelManager = Add<LevelManagerFF>(selection);
		levelManager.ffGameManager = gm;
		levelManager.buttonSound = Sound("Button Click");
		levelManager.buttonSource = sound;
		levelManager.truck = new GameObject[0];
		levelManager.levels = new GameObject[50];
		gm.levelManagerFF = levelManager;
		// The loading doors are built inactive and passed to every LevelFF.
		var loading = Obj("Loading", canvas, active: false);
		Add<TransitionMove>(Img("Left Door", loading).gameObject);
		Add<TransitionMove>(Img("Right Door", loading).gameObject);
		for (int i = 0; i < 50; i++)
		{
			LevelFF level = null;
			var button = Btn("Level " + (i + 1), selection, () => level.clickOnSelectLevelButton());
			button.gameObject.tag = i.ToString();
			button.GetComponent<Image>().sprite = new Sprite("Level Locked");
			// Every level button starts disabled with the locked sprite, so Click refuses it until
			// the Button is enabled.
			button.enabled = false;
			Img("Frame", button.gameObject, "Level Frame");
			Txt("Number", button.gameObject);
			for (int s = 1; s <= 3; s++) Img("Star " + s, button.gameObject, "Star").enabled = false;
			level = Add<LevelFF>(button.gameObject);
			level.levelManagerFF = levelManager;
			level.itemsForUnlock = new GameObject[0];
			level.complete = new Sprite("Level Open");
			// Integer division makes the values rise in steps. Index 0 gives 3 customers, 2
			// minutes and 30 coins. Index 49 gives 3+16=19 customers, 2+4=6 minutes and 520 coins.
			level.totalCustomers = 3 + i / 3;
			level.timeOfLevel = 2 + i / 10;
			level.minimumEarning = 30 + 10 * i;
			level.levelSelectSound = Sound("Level Select");
			level.levelSelectSource = sound;
			level.loadingScreen = loading;
			levelManager.levels[i] = button.gameObject;
		}
		Btn("Home", selection, levelManager.clickOnHomeButton);

		// Must come after the level loop, since BuildKitchen reads
		// gm.levelManagerFF.levels[1..10].
		BuildKitchen(canvas, gm);

		// The target screen of the chosen level, with its Play button.
		var target = Obj("Target", canvas, active: false);
		var targetScreen = Img("Target Screen", target).gameObject;
		var targetAnim = Anim(targetScreen, "Target screen");
		// Adding a second clip keeps "Target screen" as the default, because Clip replaces the
		// default only when it is empty or has the same name. The pop-down clip calls hideText at
		// its end.
		Clip(targetAnim, "Target screen pop down", 0.5f, ("hideText", 0.5f));
		// The text animation works on the whole Target cover, not only the screen.
		Add<TextAnimationScript>(targetScreen).textForAnim = target;
		Img("Target Board", targetScreen);
		Txt("Level Text", targetScreen);
		var earning = Obj("Minimum Earning", targetScreen);
		Img("Earning Icon", earning, "Coin");
		Txt("Earning Text", earning);
		Txt("Customers Text", Obj("Target Customers", targetScreen));
		Btn("Play", targetScreen, levelManager.clickOnPlayButton);
		levelManager.targetScreen = targetScreen;

		var guide = Img("Guide", canvas, "Guide Hand").gameObject;
		Add<GuideController>(guide);
		guide.SetActive(false);
		levelManager.guide = guide;

		// Results: Level Complete and Level Fail, each in its own cover; their clips carry the events.
		var rateUsPopUp = Obj("Rate Us Pop Up", canvas, active: false);
		// Both rate-us objects are made before the loop, so both result dialogues share them.
		var rateUsPanel = Obj("Rate Us Panel", canvas, active: false);
		var rateUsDialogue = Img("Rate Us Dialogue", rateUsPanel).gameObject;
		Anim(rateUsDialogue, "Rate US Down Animation");
		levelManager.levelDialogues = new GameObject[2];
		string[] results = { "Level Complete", "Level Fail" };
		for (int d = 0; d < 2; d++)
		{
			// Each dialogue sits inside its own inactive cover, such as "Level Complete Dialogue".
			var dialogue = Img(results[d], Obj(results[d] + " Dialogue", canvas, active: false)).gameObject;
			for (int s = 1; s <= 3; s++) Img("Star " + s, dialogue, "Star Empty");
			var coinsLine = Obj("Coins", dialogue);
			Img("Coin Icon", coinsLine, "Coin");
			Txt("Coins Text", coinsLine, "0");
			var info = Obj("Info", dialogue);
			var time = Obj("Time", info);
			Txt("Minutes Text", time, "0");
			Txt("Seconds Text", time, ":00");
			var served = Obj("Served", info);
			Txt("Served Text", served, "0");
			Txt("Total Text", served, "/0");
			Txt("Score Text", Obj("Score", info), "0");
			var over = Add<GameOverFF>(dialogue);
			over.ffGameManager = gm;
			over.counting = Sound("Counting");
			over.buttonSound = Sound("Button Click");
			over.levelCompleteSound = Sound("Level Complete");
			over.levelFailSound = Sound("Level Fail");
			over.sourceToPlaySound = sound;
			over.stars = new[] { new Sprite("Star Empty"), new Sprite("Star Full") };
			over.tip = Txt("Tip", dialogue, "0");
			over.totalEarning = Txt("Total Earning", dialogue, "0");
			over.rateUsDialogue = rateUsDialogue;
			over.rateUsPopUp = rateUsPopUp;
			Btn("Restart", dialogue, over.reStartGame);
			Btn("Home", dialogue, over.clickOnHomeButton);
			Btn("Double Coins", dialogue, over.WatchVideoToEarnFiftyCoins);
			var anim = Add<Animation>(dialogue);
			var events = d == 0
				? new[] { ("setStars", 0.3f), ("showCustomers", 0.4f), ("showTime", 0.5f), ("countCoins", 0.6f), ("countScore", 0.7f), ("runAd", 1.4f), ("sotpGame", 1.5f) }
				: new[] { ("setStars", 0.3f), ("showCustomers", 0.4f), ("showTime", 0.5f), ("countScore", 0.7f), ("runAd", 1.4f), ("sotpGame", 1.5f) };
			// The fail clip has no countCoins event. Both clips end with sotpGame at 1.5 s, their
			// full length.
			Clip(anim, results[d] + " pop up", 1.5f, events);
			levelManager.levelDialogues[d] = dialogue;
			// Only the Level Complete dialogue's GameOverFF receives the rate-us buttons.
			if (d == 0)
			{
				Btn("Yes", rateUsPopUp, over.YesRateUs);
				Btn("No", rateUsPopUp, over.NoRateUs);
				Btn("Like", rateUsDialogue, over.clickOnLikeButton);
				Btn("Dislike", rateUsDialogue, over.clickOnDontLikeButton);
				Btn("Later", rateUsDialogue, over.clickOnNotNow);
			}
		}

		// Pause: the script sits on the Pause button, the dialogue pops up in its own cover.
		var pauseMenu = Img("Pause Menu", Obj("Pause Dialogue", canvas, active: false)).gameObject;
		Anim(pauseMenu, "Pause Dialogue pop up", "Pause Dialogue pop down");
		// pause already holds the script, so these method groups bind to it when the button is
		// made.
		Btn("Resume", pauseMenu, pause.resumeButtonClicked);
		Btn("Restart", pauseMenu, pause.reStartButtonClicked);
		Btn("Home", pauseMenu, pause.homeButtonClicked);
		pause.uiManagerff = ui;
		pause.pauseDialogue = pauseMenu;
		pause.pausePopUpSound = Sound("Pop Up");
		pause.pausePopDownSound = Sound("Pop Down");
		pause.buttonClick = Sound("Button Click");
		pause.pauseSource = sound;

		// Power-ups: auto trash 130, stop time 90, extra time 50 coins.
		var powerUpsGo = Obj("Power Ups", canvas);
		var powerUpManager = Add<PowerUpManagerFF>(powerUpsGo);
		powerUpManager.ffGameManager = gm;
		powerUpManager.powerUps = new GameObject[3];
		string[] powerUpNames = { "Auto Trash", "Stop Time", "Extra Time" };
		string[] powerUpPrices = { "130", "90", "50" };
		for (int p = 0; p < 3; p++)
		{
			PowerUpsFF powerUp = null;
			// A for loop has one p for all iterations, so a lambda capturing it would see 3 after
			// the loop. The per-iteration copy keeps each button's own index.
			int kind = p;
			var button = Btn(powerUpNames[p], powerUpsGo, () =>
			{
				if (kind == 0) powerUp.doAutoTrashOn();
				else if (kind == 1) powerUp.stopTimeOfOrder();
				else powerUp.increaseTimeOfOrder();
			}).gameObject;
			Txt("Price", button, powerUpPrices[p]);
			Anim(button, "Power Up");
			powerUp = Add<PowerUpsFF>(button);
			powerUp.powerUpManagerFF = powerUpManager;
			powerUp.powerUpSound = Sound("Power Up");
			powerUp.powerUpSource = sound;
			powerUpManager.powerUps[p] = button;
		}

		// The shop is built last and receives ui, which keeps the menu as upgradeMenu.
		BuildShop(canvas, ui);
	}

	// The upgrade shop: equipment and ingredient tabs, one row per item (button, price, three dots).
	static void BuildShop(GameObject canvas, UiManagerFF ui)
	{
		// The shop managers go on a root object outside the canvas.
		var shops = Obj("Shop Managers");
		Add<LockManager>(shops);
		Add<InAppPurchases>(shops);

		var menu = Img("Upgrade Menu", canvas).gameObject;
		var up = Add<UpGradeManager>(menu);
		ui.upgradeMenu = menu;
		// "E" and "I" are the strings MenuClick receives for the two tabs.
		Btn("Equipment", menu, () => up.MenuClick("E"));
		Btn("Ingredients", menu, () => up.MenuClick("I"));
		up.equipmentMenu = Obj("Equipment Menu", menu);
		up.ingredientMenu = Obj("Ingredient Menu", menu);
		up.greenDotSprite = new Sprite("Green Dot");

		(Text price, GameObject button, Image[] dots) Row(GameObject tab, string item, string handlerName, bool equipment, int[] prices)
		{
			var row = Img(item + " Row", tab).gameObject;
			// The upgrade method receives handlerName, not the row label. For example, the Hot Dog
			// row passes "HotDog".
			var button = Btn("Upgrade " + item, row, () =>
			{
				if (equipment) up.EquipmentUpgradeItems(handlerName);
				else up.IngredientUpgradeItems(handlerName);
			}).gameObject;
			// The price text shows the first of the prices, and all three dots start grey.
			var price = Txt(item + " Price", row, prices[0].ToString());
			var dots = new Image[3];
			for (int k = 0; k < 3; k++) dots[k] = Img(item + " Dot " + (k + 1), row, "Grey Dot");
			return (price, button, dots);
		}

		var e = up.equipmentMenu;
		// The same array is stored on up and handed to Row, so the Grill row first shows 100.
		up.grillUpdatePrices = new[] { 100, 150, 200 };
		(up.grillPrice, up.grillUpgradeButton, up.grillUpgradeDOts) = Row(e, "Grill", "Grill", true, up.grillUpdatePrices);
		up.juiceMachineUpdatePrices = new[] { 100, 150, 200 };
		(up.juiceMachinePRice, up.juiceMachineUpgradeButton, up.juiceMachineUpgradeDots) = Row(e, "Juice Machine", "Juice Machine", true, up.juiceMachineUpdatePrices);
		up.platePrices = new[] { 80, 120, 160 };
		(up.platePrice, up.plateUpgradeButton, up.plateUpgradeDots) = Row(e, "Plate", "Plate", true, up.platePrices);
		up.friesMachinePrices = new[] { 100, 150, 200 };
		(up.friesMachinePrice, up.friesUpgradeButton, up.friesMachineUpgradeDots) = Row(e, "Fries Machine", "Fires Machine", true, up.friesMachinePrices);
		var g = up.ingredientMenu;
		up.burgerUpdatePrices = new[] { 60, 90, 120 };
		(up.burgerPrice, up.burgerUpgradeButton, up.burgerUpgradeDots) = Row(g, "Burger", "Burger", false, up.burgerUpdatePrices);
		up.hotDogUpdatePrices = new[] { 60, 90, 120 };
		(up.hotDogPrice, up.hotDogUpgradeButton, up.hotDogUpgradeDots) = Row(g, "Hot Dog", "HotDog", false, up.hotDogUpdatePrices);
		up.juiceUpdatePrices = new[] { 50, 75, 100 };
		(up.juicePrice, up.juiceUpgradeButton, up.juiceUpgradeDots) = Row(g, "Juice", "Juice", false, up.juiceUpdatePrices);
		up.firesUpdatePrices = new[] { 50, 75, 100 };
		(up.friesPrice, up.firesUpgradeButton, up.friesUpgradeDots) = Row(g, "Fries", "Fries", false, up.firesUpdatePrices);

		Btn("Close Shop", menu, up.CloseUpgradeMenun);
		Btn("Watch Video", menu, up.WatchVideoToEarnFiftyCoins);
		Btn("In App Store", menu, up.ShowInAppPopUp);
		up.enoughCoins = Img("Not Enough Coins", menu).gameObject;
		// The OK button is a child of the not-enough-coins panel, so it shows and hides with that
		// panel.
		Btn("OK", up.enoughCoins, up.OkButton);
		up.inaapPopup = Img("In App Pop Up", menu).gameObject;
		Btn("Buy 1000 Coins", up.inaapPopup, up.PurchaseThousandCoins);
		Btn("Remove Ads", up.inaapPopup, up.PurchaseRemoveAd);
		Btn("Restore", up.inaapPopup, up.Restore);
		Btn("Close Store", up.inaapPopup, up.CloseInAppPopUp);
		up.inaapPopup.SetActive(false);
		// The menu is hidden only after its children are built. When reopened it keeps inaapPopup
		// hidden.
		menu.SetActive(false);
	}
}
