using UnityEngine;
using UnityEngine.UI;
using static Build;

// Scene 1 of the steak-house build, as the Inspector would have set it: GameManager and the
// managers it holds, with the objects they read. This file: roots, hub, level selection, target
// screen, HUD, power-ups, order slots, results and coin animations. SteakHouseScene.Kitchen.cs:
// trays, plates, grills, counter items, glasses, rice cooker, bin, unlocks, purchase dialogue
// and tutorial hints.
// Layout of what the scripts reach by index:
//   Level button: child 0 the number Text, children 1-3 the stars (Level, LevelManager).
//   Target Screen: child 1 level Text, child 2 coins (child 1 Text), child 3 customers (child 0 Text).
//   Order: child 0 the timer (child 0 fill Image), child 1 plate panel (4 wanted items),
//     child 2 espetada panel (5 wanted items), each item an Image + OrderSpecifications.
//   Level Complete / Level Fail: children 0-2 stars, child 3 coins (child 1 Text), child 4 the
//     stats: child 0 time (minutes, seconds), child 1 customers (served, "/total"), child 2 score.
public static partial class SteakHouseScene
{
	// Per level (index 0..19): customers, minutes, orders of the list it draws from.
	static readonly int[] ordersPool = { 4, 8, 10, 12, 14, 17, 21 };

	static AudioClip[] Sounds(string name, int count)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = Sound(name + " " + (i + 1));
		return clips;
	}
	// An animation clip whose events go to the object's behaviours.
	static AnimationClip EventClip(string name, float length, params (string fn, float time)[] events)
	{
		var clip = new AnimationClip { name = name, length = length };
		foreach (var e in events)
			clip.AddEvent(new AnimationEvent { functionName = e.fn, time = e.time });
		return clip;
	}

	public static void Build()
	{
		// Roots: camera, canvas, hub, data, music and the sound source the scripts share.
		var cameraObj = Obj("Main Camera");
		var camera = Add<Camera>(cameraObj);
		camera.cullingMask = -1;

		var canvas = Obj("Canvas", null, "Canvas");
		canvas.layer = LayerMask.NameToLayer("UI");
		Add<Canvas>(canvas).worldCamera = camera;

		var hub = Obj("GameManager");
		var gm = Add<GameManager>(hub);
		var totorial = Add<Totorial>(hub);
		Add<JsonDataHandler>(Obj("JsonDataHandler"));
		var music = Audio("Music", null, "Steak House Music");
		var sound = Audio("Sound Source", null);

		gm.camera = camera;
		gm.musicSource = music;
		gm.totrial = totorial;

		// The kitchen first (counter, grills, trays...), then what sits on top of it.
		var kitchen = Obj("Kitchen", canvas);
		var orders = Obj("Orders", canvas);
		var gamePlay = Obj("Game Play", canvas, active: false);
		gm.mainGamePlay = gamePlay;

		BuildOrders(orders, gm, sound);
		BuildHud(gamePlay, gm, sound);
		BuildKitchen(kitchen, gamePlay, gm, camera, sound);
		BuildCoinAnimations(canvas, gm);
		BuildLevelSelection(canvas, gm, sound);
		BuildResults(canvas, gm, sound);
		BuildPurchaseDialogue(canvas, gm, sound);
	}

	// Three customers' slots, tags "0".."2"; their Animator's "Open" shows the order and "Close"
	// ends it (the clips' events).
	static void BuildOrders(GameObject parent, GameManager gm, AudioSource sound)
	{
		var manager = Add<OrderManager>(parent);
		manager.gameManager = gm;
		manager.orders = new GameObject[3];
		manager.characters = new Sprite[5];
		for (int c = 0; c < 5; c++)
			manager.characters[c] = Spr(c.ToString());
		gm.orderManager = manager;

		for (int i = 0; i < 3; i++)
		{
			var slot = Img("Order " + (i + 1), parent).gameObject;
			slot.tag = i.ToString();
			At(slot, -300f + 300f * i, 300f);

			var timer = Img("Timer", slot, "Timer Back").gameObject;
			timer.SetActive(false);
			Img("Fill", timer, "Timer Fill").fillAmount = 1f;

			var platePanel = Img("Plate Order", slot, "Plate Order").gameObject;
			platePanel.SetActive(false);
			for (int k = 0; k < 4; k++)
			{
				var wanted = Img("Plate Item " + (k + 1), platePanel).gameObject;
				Add<OrderSpecifications>(wanted);
				wanted.SetActive(false);
			}
			var espetadaPanel = Img("Espetada Order", slot, "Espetada Order");
			espetadaPanel.enabled = false;
			espetadaPanel.gameObject.SetActive(false);
			for (int k = 0; k < 5; k++)
			{
				var wanted = Img("Espetada Item " + (k + 1), espetadaPanel.gameObject).gameObject;
				Add<OrderSpecifications>(wanted);
				wanted.SetActive(false);
			}

			var order = Add<Order>(slot);
			order.orderManager = manager;
			order.orderAppearSound = Sound("Order Appear");
			order.orderDisappearSound = Sound("Order Disappear");
			order.maleVoiceOversHappy = Sounds("Male Happy", 10);
			order.maleVoiceOversAngry = Sounds("Male Angry", 2);
			order.maleVoiceOversWait = Sounds("Male Wait", 4);
			order.femaleVoiceOversHappy = Sounds("Female Happy", 3);
			order.femaleVoiceOversAngry = Sounds("Female Angry", 1);
			order.femaleVoiceOversWait = Sounds("Female Wait", 1);
			order.orderAppearSource = sound;

			var animator = Add<Animator>(slot);
			animator.AddBoolClip("Open", true, EventClip("Order Open", 0.5f, ("showOrder", 0.5f)));
			animator.AddBoolClip("Close", true, EventClip("Order Close", 0.5f, ("orderHasBeenTerminated", 0.5f)));

			slot.SetActive(false);
			manager.orders[i] = slot;
		}
	}

	// The HUD that UiManager drives, and the power-ups; shown when a level starts.
	static void BuildHud(GameObject gamePlay, GameManager gm, AudioSource sound)
	{
		var hud = Obj("HUD", gamePlay);
		var ui = Add<UiManager>(hud);
		ui.gameManager = gm;
		gm.uiManager = ui;

		var coins = Img("Coins", hud, "Coin Bar").gameObject;
		ui.coinsText = Txt("Text", coins, "0");
		var score = Img("Score", hud, "Score Bar").gameObject;
		ui.scoreText = Txt("Text", score, "0");
		var customers = Img("Customers", hud, "Customer Bar").gameObject;
		ui.customerIcon = Img("Customer Icon", customers, "c0");
		ui.customersText = Txt("Served", customers, "0");
		ui.totalCustomersText = Txt("Total", customers, "/0");
		var clock = Img("Clock", hud, "Clock").gameObject;
		ui.minutesText = Txt("Minutes", clock, "0:");
		ui.secondsText = Txt("Seconds", clock, "00");
		ui.clockSound = Sound("Clock Tick");
		ui.clockSource = sound;
		ui.addScoreSound = Sound("Add Score");
		ui.addScoreSource = sound;

		// Power-ups: each a button with its own clip, through PowerUpManager to GameManager.
		var powerUpsObj = Obj("Power Ups", gamePlay);
		var manager = Add<PowerUpManager>(powerUpsObj);
		manager.gameManager = gm;
		gm.powerUpManager = manager;
		string[] names = { "Auto Trash", "Stop Time", "Extra Time" };
		manager.powerUps = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			PowerUps powerUp = null;
			int kind = i;
			var button = Btn(names[i], powerUpsObj, () =>
			{
				if (kind == 0) powerUp.doAutoTrashOn();
				else if (kind == 1) powerUp.stopTimeOfOrder();
				else powerUp.increaseTimeOfOrder();
			}).gameObject;
			Anim(button, names[i]);
			powerUp = Add<PowerUps>(button);
			powerUp.powerUpManager = manager;
			powerUp.powerUpSound = Sound("Power Up");
			powerUp.powerUpSource = sound;
			manager.powerUps[i] = button;
		}
	}

	// One coin flight per order slot: "Coins 0".."Coins 2", each playing the clip of its name.
	static void BuildCoinAnimations(GameObject canvas, GameManager gm)
	{
		var parent = Obj("Coin Animations", canvas);
		var manager = Add<CoinsAnimationManagerFF>(parent);
		manager.coins = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var coin = Img("Coins " + i, parent, "Coins").gameObject;
			At(coin, -300f + 300f * i, 300f);
			Anim(coin, "Coins " + i);
			Add<CoinsAnimationScriptFF>(coin);
			coin.SetActive(false);
			manager.coins[i] = coin;
		}
		gm.coinsAnimationManager = manager;
	}

	// Level selection (20 buttons), its Home, and the target screen with Play.
	static void BuildLevelSelection(GameObject canvas, GameManager gm, AudioSource sound)
	{
		var selection = Img("Level Selection", canvas, "Level Selection Back").gameObject;
		var grid = Obj("Levels", selection);
		var manager = Add<LevelManager>(grid);
		manager.gameManager = gm;
		manager.buttonSound = Sound("Button Click");
		manager.buttonSource = sound;
		gm.levelManager = manager;
		Btn("Home", selection, manager.clickOnHomeButton);

		// Items each level opens, as UnlockThings objects built by the kitchen.
		string[][] unlocks =
		{
			new[] { "Steak 1", "Potato", "Brocoly" },
			new[] { "Glass 1", "BBQ" },
			new[] { "Corn" },
			new[] { "Glass 2" },
			new[] { "Rice Bowl" },
			new[] { "Capsicum" },
			new[] { "Steak 2" },
		};

		manager.levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			Level level = null;
			var button = Btn("Level " + (i + 1), grid, () => level.clickOnSelectLevelButton());
			var go = button.gameObject;
			go.tag = i.ToString();
			go.GetComponent<Image>().sprite = Spr("Locked Level");
			button.enabled = false;
			Txt("Number", go, "");
			for (int s = 1; s <= 3; s++)
				Img("Star " + s, go, "Level Star").enabled = false;

			level = Add<Level>(go);
			level.levelManager = manager;
			level.complete = Spr("Level Open");
			int number = i + 1;
			level.totalCustomers = 3 + number / 3;
			level.timeOfLevel = number <= 10 ? 3 : 4;
			level.randomRangeOfOrderNumber = ordersPool[System.Math.Min(i, ordersPool.Length - 1)];
			var items = i < unlocks.Length ? unlocks[i] : new string[0];
			level.itemsForUnlock = new GameObject[items.Length];
			for (int k = 0; k < items.Length; k++)
				level.itemsForUnlock[k] = unlockables[items[k]];
			level.levelSelectSound = Sound("Level Select");
			level.levelSelectSource = sound;
			manager.levels[i] = go;
		}

		// The target screen: shown by the level's choice, its pop-down clip hides it again.
		var targetDialogue = Obj("Target Dialogue", canvas, active: false);
		var target = Img("Target Screen", targetDialogue, "Target Screen").gameObject;
		var anim = Anim(target, "Target screen");
		Clip(anim, "Target screen pop down", 0.5f, ("hideText", 0.5f));
		Add<TextAnimationScript>(target).textForAnim = targetDialogue;
		Img("Title", target, "Target Title");
		Txt("Level", target, "LEVEL: 1");
		var coins = Img("Coins", target, "Coin Bar").gameObject;
		Img("Icon", coins, "Coin");
		Txt("Text", coins, "0");
		var customers = Img("Customers", target, "Customer Bar").gameObject;
		Txt("Text", customers, "0");
		Btn("Play", target, manager.clickOnPlayButton);
		manager.targetScreen = target;
	}

	// Level Complete and Level Fail: their clips carry the events that fill them in.
	static void BuildResults(GameObject canvas, GameManager gm, AudioSource sound)
	{
		string[] names = { "Level Complete", "Level Fail" };
		var dialogues = new GameObject[2];
		for (int d = 0; d < 2; d++)
		{
			var holder = Obj(names[d] + " Dialogue", canvas, active: false);
			var dialogue = Img(names[d], holder, names[d]).gameObject;
			for (int s = 1; s <= 3; s++)
				Img("Star " + s, dialogue, "Empty Star");
			var coins = Img("Coins", dialogue, "Coin Bar").gameObject;
			Img("Icon", coins, "Coin");
			Txt("Text", coins, "0");
			var stats = Obj("Stats", dialogue);
			var time = Obj("Time", stats);
			Txt("Minutes", time, "0");
			Txt("Seconds", time, ":00");
			var customers = Obj("Customers", stats);
			Txt("Served", customers, "0");
			Txt("Total", customers, "/0");
			var score = Obj("Score", stats);
			Txt("Text", score, "0");

			var gameOver = Add<GameOver>(dialogue);
			gameOver.gameManager = gm;
			gameOver.counting = Sound("Counting");
			gameOver.buttonSound = Sound("Button Click");
			gameOver.levelCompleteSound = Sound("Level Complete");
			gameOver.levelFailSound = Sound("Level Fail");
			gameOver.sourceToPlaySound = sound;
			gameOver.stars = new[] { Spr("Empty Star"), Spr("Star") };
			Btn("Restart", dialogue, gameOver.reStartGame);
			Btn("Home", dialogue, gameOver.clickOnHomeButton);

			// The game stops once the counting (3 s of ticks from countCoins) is over.
			var anim = Anim(dialogue);
			Clip(anim, names[d] + " pop up", 3.6f,
				("setStars", 0.2f), ("showCustomers", 0.3f), ("showTime", 0.4f),
				("countCoins", 0.5f), ("countScore", 0.6f), ("runAd", 0.7f), ("sotpGame", 3.6f));
			dialogues[d] = dialogue;
		}
		gm.levelManager.levelDialogues = dialogues;
	}
}
