/*
 * These tests cover the kitchen's shop side: pause, power-ups, item unlocks, the upgrade shop,
 * rewarded videos and store purchases. Each test drives the game through Run command lines. It
 * checks both the saved coin pref and the HUD text, so the save and the display must agree.
 * ToKitchen writes the coins and the level prefs before clicking Play, so the kitchen reads them
 * when it loads. PlayLevel then starts a level from the level selection. One test starts the game
 * on its own prefs file and starts it again to check that upgrades persist.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause, power-ups, unlocking items, the upgrade shop, video rewards and in-app purchases.</summary>
public class FastFoodShopTests : GameTest
{
	/// <summary>Menu's Play into the kitchen with that many coins (and not the first launch, which zeroes them).</summary>
	void ToKitchen(int coins, int currentLevel = 0)
	{
		// These writes must come before the click, because the kitchen reads them when its scene
		// loads.
		PlayerPrefs.SetInt("isItStartOfGame", 1);
		PlayerPrefs.SetInt(Constants.totalCoinsFF, coins);
		PlayerPrefs.SetInt(Constants.currentLevelFF, currentLevel);
		Run("click Play", "wait 1");
		Assert.Equal(1, Player.SceneIndex);
	}

	/// <summary>
	/// The 2 s wait lets the target screen come up. The last wait leaves the level running for
	/// about a second.
	/// </summary>
	void PlayLevel(int n) => Run("click Level " + n, "wait 2", "click Play", "wait 1");

	string Text(string path) => Find(path).GetComponent<Text>().text;
	string Sprite(string path) => Find(path).GetComponent<Image>().sprite.name;
	/// <summary>
	/// Joins the two HUD texts, for example "1:" + "57" gives "1:57", so a string compare catches
	/// any tick.
	/// </summary>
	string Clock() => Text("HUD/Clock/Minutes") + Text("HUD/Clock/Seconds");
	int Coins => PlayerPrefs.GetInt(Constants.totalCoinsFF);
	string CoinsText => Text("HUD/Coins/Coin Bar/Coins Text");
	/// <summary>
	/// Looks the manager up again on each use, so it stays valid after a scene reload.
	/// </summary>
	FFGameManager Hub => Find("GameManager").GetComponent<FFGameManager>();

	[Fact]
	public void Pause_stops_clock_orders_and_grill_shows_an_ad_Resume_goes_on_Restart_and_Home_load()
	{
		StartGame();
		ToKitchen(0);
		PlayLevel(1);
		// The first customer arrives at 5 s, and the patty goes on the grill about a second later.
		Run("wait 5", "tap Counter/Patty", "wait 1");   // first customer came at 5 s
		var order = Find("Order 1/Bubble/Timer").GetComponent<Image>();
		string clock = Clock();
		// These first readings are replaced once the pause has settled and time has stopped.
		float fill = order.fillAmount;

		// Run returns the printed lines, and this check needs the exact ad line.
		Assert.Contains("ad: interstitial shown (slot 0)", Run("click Pause"));
		Assert.True(Find("Pause Dialogue").activeSelf);
		Assert.True(Find("Pause Menu").GetComponent<Animation>().IsPlaying("Pause Dialogue pop up"));
		Run("wait 1");
		Assert.Equal(0f, Time.timeScale);
		clock = Clock();
		fill = order.fillAmount;
		// Twenty seconds pass while paused without the patty cooking, which shows the grill timer
		// is frozen.
		Assert.DoesNotContain("audio: Kitchen Sound plays Cooked", Run("wait 20"));
		Assert.Equal(clock, Clock());
		Assert.Equal(fill, order.fillAmount);
		Assert.Equal("Raw Patty", Sprite("Cooking/Patty"));

		// After ten more running seconds, the patty has been on the grill past its 10 s cook time.
		Run("click Resume", "wait 10");
		Assert.False(Find("Pause Dialogue").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(clock, Clock());
		Assert.True(order.fillAmount < fill);
		Assert.Equal("Cooked Patty", Sprite("Cooking/Patty"));

		// Restart reloads scene 1 at the level selection. The cooking patty is gone and time runs
		// again.
		Run("click Pause", "wait 1", "click Pause Menu/Restart", "wait 0.1");
		Assert.Equal(1, Player.SceneIndex);
		Assert.True(Find("Level Selection").activeSelf);
		Assert.Null(Find("Cooking/Patty"));
		Assert.Equal(1f, Time.timeScale);

		PlayLevel(1);
		Run("click Pause", "wait 1", "click Pause Menu/Home", "wait 0.1");
		Assert.Equal(0, Player.SceneIndex);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Resume_within_the_first_second_of_the_pause_still_lets_time_go_on()
	{
		StartGame();
		ToKitchen(0);
		PlayLevel(1);
		string clock = Clock();
		// Pause and Resume are sent with no wait between them, so Resume lands inside the pause's
		// first second. Time must still be running three seconds later.
		Run("click Pause", "click Resume", "wait 3");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(clock, Clock());
	}

	[Fact]
	public void Power_ups_take_their_coins_once_stop_and_extend_the_clock_and_trash_burnt_meat()
	{
		StartGame();
		ToKitchen(300);
		PlayLevel(1);
		// Stop Time costs 90 coins, taking 300 down to 210.
		Run("click Stop Time");
		Assert.Equal(210, Coins);
		Assert.Equal("210", CoinsText);
		string clock = Clock();
		Run("wait 5");
		Assert.Equal(clock, Clock());
		// Five seconds later the clock has not moved and is still in its first minute.
		Assert.Equal("1:", Text("HUD/Clock/Minutes"));

		Run("click Extra Time");
		// Extra Time costs 50 coins (210 to 160) and moves the minutes from 1 to 2.
		Assert.Equal("2:", Text("HUD/Clock/Minutes"));
		Assert.Equal(160, Coins);

		// Auto Trash costs 130 coins, taking 160 down to 30.
		Run("tap Counter/Patty", "click Auto Trash");
		Assert.Equal(30, Coins);
		Assert.Equal("30", CoinsText);
		// Each power-up can be bought once, after which its button is disabled and a further click
		// only prints that it is disabled.
		Assert.All(new[] { "Auto Trash", "Stop Time", "Extra Time" }, p => Assert.False(Find(p).GetComponent<Button>().enabled));
		Assert.Contains("Canvas/Power Ups/Auto Trash: button is disabled", Run("click Auto Trash"));

		var grill = Find("Grill 1").GetComponent<GrillFF>();
		Run("wait 25");   // cooked at 10 s, burnt 15 s later
		Assert.True(Printed("audio: Kitchen Sound plays Burnt"));
		Assert.Equal("Bin Open", Sprite("Bin"));
		// Auto trash sends the burnt patty to the bin and frees the grill at once. The bin closes
		// a second later.
		Assert.False(grill.isFilled);
		Run("wait 1");
		Assert.Null(Find("Cooking/Patty"));
		Assert.Equal("Bin Closed", Sprite("Bin"));
		Assert.Equal(30, Coins);   // the bin charges only for items the player drops in it
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Power_ups_with_too_few_coins_buy_nothing()
	{
		StartGame();
		// 49 coins is one below the cheapest power-up price of 50.
		ToKitchen(49);
		PlayLevel(1);
		string clock = Clock();
		Run("click Auto Trash", "click Stop Time", "click Extra Time", "wait 3");
		Assert.Equal(49, Coins);
		// The clock still moves because Stop Time was not bought.
		Assert.NotEqual(clock, Clock());
		Assert.Equal("1:", Text("HUD/Clock/Minutes"));
		Assert.False(Find("Grills").GetComponent<GrillManagerFF>().isAutoTrash);
		Assert.All(new[] { "Auto Trash", "Stop Time", "Extra Time" }, p => Assert.True(Find(p).GetComponent<Button>().enabled));
	}

	[Fact]
	public void Unlock_shows_the_lock_Not_now_closes_OK_buys_opens_more_orders_and_a_bought_glass_fills()
	{
		StartGame();
		// The coins are enough for exactly two unlocks at 50 each: 110, then 60, then 10.
		ToKitchen(110, currentLevel: 2);   // levels 2 and 3 make Ketchup and Glass 1 available
		PlayLevel(3);
		Run("wait 1.1");
		Assert.True(Find("Ketchup Place/Hand").activeSelf);
		Assert.True(Find("Glass 1 Place/New").activeSelf);
		Assert.False(Find("Lettuce Place/Hand").activeSelf);
		// This number rises with each bought item: 6, then 8 after Ketchup, then 11 after Glass 1.
		Assert.Equal(6, Hub.randomNumberForSelectOrder);

		Run("tap Ketchup Place");
		Assert.True(Find("Purchase Cover").activeSelf);
		Assert.Equal("You Can Unlock This Item By 50 Coins. Are You Sure Want To Purchase?", Text("Purchase Dialogue/Message"));
		Run("click Purchase Dialogue/Not now");
		Assert.False(Find("Purchase Cover").activeSelf);
		Assert.Equal(110, Coins);

		Run("tap Ketchup Place", "click Purchase Dialogue/OK");
		Assert.False(Find("Purchase Cover").activeSelf);
		Assert.Equal(60, Coins);
		Assert.Equal("60", CoinsText);
		Assert.Equal(1, PlayerPrefs.GetInt("Ketchup Place Purchased Unlocked"));
		Assert.True(Find("Ketchup Place/Ketchup").GetComponent<ItemDragFF>().enabled);
		Assert.Null(Find("Ketchup Place/Lock").GetComponent<Image>());
		Assert.Equal(8, Hub.randomNumberForSelectOrder);
		// Once bought, tapping the place prints no pop-up line.
		Assert.DoesNotContain(Run("tap Ketchup Place"), l => l.Contains("Pop Up"));   // bought: no dialogue any more

		Run("tap Glass 1 Place", "click Purchase Dialogue/OK");
		Assert.Equal(10, Coins);
		Assert.Equal(11, Hub.randomNumberForSelectOrder);
		Assert.True(Find("Drink Machine 1").activeSelf);
		Assert.True(Printed("plays Drink Fill"));
		// Eight seconds are enough for the new glass to fill completely.
		Run("wait 8");
		Assert.Equal(1f, Find("Drink Machine 1/Fill").GetComponent<Image>().fillAmount);

		// A new visit to the kitchen opens the bought items again.
		Run("click Pause", "wait 1", "click Pause Menu/Restart", "wait 0.1");
		// After the reload, the saved "Purchased Unlocked" prefs open the items again.
		Assert.True(Find("Ketchup Place/Ketchup").GetComponent<ItemDragFF>().enabled);
		Assert.True(Find("Drink Machine 1").activeSelf);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Unlock_with_too_few_coins_stays_locked()
	{
		StartGame();
		ToKitchen(49, currentLevel: 1);
		PlayLevel(2);
		Run("tap Ketchup Place");
		// With fewer than 50 coins the message changes, and OK only closes the dialogue.
		Assert.Equal("You Can Unlock This Item By 50 Coins.You Don't Have Enough Coins", Text("Purchase Dialogue/Message"));
		Run("click Purchase Dialogue/OK");
		Assert.False(Find("Purchase Cover").activeSelf);
		Assert.Equal(49, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("Ketchup Place Purchased Unlocked"));
		Assert.False(Find("Ketchup Place/Ketchup").GetComponent<ItemDragFF>().enabled);
		// The value stays at 6 because nothing was unlocked.
		Assert.Equal(6, Hub.randomNumberForSelectOrder);
	}

	[Fact]
	public void Upgrade_shop_tabs_levels_prices_dots_not_enough_coins_LockManager_and_a_new_start()
	{
		// A unique temporary prefs file lets the second Commands.Start read back what the first
		// session saved. The finally block resets the path and deletes the file.
		string prefs = Path.Combine(Path.GetTempPath(), "ff-shop-test-" + System.Guid.NewGuid() + ".prefs");
		try
		{
			Commands.Start(false, prefs);
			// Clears the output so that later checks see only this session's lines.
			Output.Clear();
			ToKitchen(1000);
			Run("click Shop");
			Assert.True(Find("Equipment Menu").activeSelf);
			Assert.False(Find("Ingredient Menu").activeSelf);
			Run("click Ingredients");
			Assert.False(Find("Equipment Menu").activeSelf);
			Assert.True(Find("Ingredient Menu").activeSelf);
			Run("click Equipment");
			Assert.True(Find("Equipment Menu").activeSelf);

			// The grill upgrade costs 100, 150 and 200 in turn: 1000 becomes 900, then 550 after
			// all three.
			Run("click Upgrade Grill");
			Assert.Equal(1, PlayerPrefs.GetInt("GrillUpgrade"));
			Assert.Equal(900, Coins);
			Assert.Equal("900", CoinsText);
			Assert.Equal("150", Text("Grill Price"));
			Assert.Equal(new[] { "Green Dot", "Grey Dot", "Grey Dot" }, new[] { 1, 2, 3 }.Select(k => Sprite("Grill Dot " + k)));
			Run("click Upgrade Grill", "click Upgrade Grill");
			Assert.Equal(3, PlayerPrefs.GetInt("GrillUpgrade"));
			Assert.Equal(550, Coins);
			// At level 3 the price text is empty and the button is hidden.
			Assert.Equal("", Text("Grill Price"));
			Assert.False(Find("Upgrade Grill").activeSelf);
			Assert.Equal("Green Dot", Sprite("Grill Dot 3"));

			// These six upgrades cost 420 together, taking 550 down to 130.
			Run("click Upgrade Juice Machine", "click Upgrade Fries Machine", "click Ingredients",
				"click Upgrade Burger", "click Upgrade Hot Dog", "click Upgrade Juice", "click Upgrade Fries");
			Assert.Equal(130, Coins);
			Assert.All(new[] { "JuiceMahineUpgrade", "FriesMachineUpgrade", "BurgerUpgrade", "HotDogUpgrade", "JuiceUpgrade", "FriesUpgrade" },
				k => Assert.Equal(1, PlayerPrefs.GetInt(k)));
			Assert.Equal("90", Text("Hot Dog Price"));

			// An upgrade is bought while the coins cover its price (80), then no more (120 > 50).
			Run("click Equipment", "click Upgrade Plate");
			Assert.Equal(1, PlayerPrefs.GetInt("PlateUpgrade"));
			Assert.Equal(50, Coins);
			Assert.False(Find("Not Enough Coins").activeSelf);
			Run("click Upgrade Plate");
			Assert.Equal(1, PlayerPrefs.GetInt("PlateUpgrade"));
			Assert.Equal(50, Coins);
			Assert.True(Find("Not Enough Coins").activeSelf);
			Run("click Not Enough Coins/OK");
			Assert.False(Find("Not Enough Coins").activeSelf);

			Run("click Close Shop");
			Assert.False(Find("Upgrade Menu").activeSelf);
			// After the upgrades, these shared timing constants hold the upgraded values.
			Assert.Equal(4f, Constants.cookingfTimeOfSteak);
			Assert.Equal(6f, Constants.glassFillingTime);
			Assert.Equal(8f, Constants.cookingfTimeOfFries);
			Assert.Equal(10, LockManager.Instance.rewardBonus(true, false, false, false));   // burger level 1 + plate level 1, 5 coins a level

			// A new start of the game reads the saved levels.
			Commands.Start(false, prefs);
			Output.Clear();
			// No ToKitchen here, so the coins shown are the 50 saved in the file.
			Run("click Play", "wait 1", "click Shop");
			Assert.Equal(4f, Constants.cookingfTimeOfSteak);
			Assert.False(Find("Upgrade Grill").activeSelf);
			Assert.Equal("120", Text("Plate Price"));
			Assert.Equal(new[] { "Green Dot", "Grey Dot", "Grey Dot" }, new[] { 1, 2, 3 }.Select(k => Sprite("Plate Dot " + k)));
			Assert.Equal("75", Text("Fries Price"));
			Assert.Equal("50", CoinsText);
			Assert.Empty(Exceptions);
		}
		finally
		{
			// Resets the path so later tests do not write to the deleted file.
			PlayerPrefs.FilePath = null;
			File.Delete(prefs);
		}
	}

	[Fact]
	public void Watch_video_in_the_shop_adds_50_and_on_the_results_twice_the_level_coins()
	{
		StartGame();
		ToKitchen(100);
		Run("click Shop");
		// The shop's video adds 50 coins: 100 becomes 150.
		Assert.Contains("ad: rewarded video shown (slot 3)", Run("click Watch Video"));
		Assert.Equal(150, Coins);
		Assert.Equal("150", CoinsText);
		Run("click Close Shop");

		PlayLevel(1);
		// 125 s is past the two-minute clock. Single requires exactly one results dialogue to be
		// showing, whichever it is.
		Run("wait 125");   // nobody is served: every customer leaves and the level ends
		var results = new[] { "Level Complete", "Level Fail" }.Single(d => Find(d + " Dialogue").activeSelf);
		Run("wait 2");
		// Setting LevelCoins makes the doubling reward 2 × 30 = 60.
		PlayerPrefs.SetInt("LevelCoins", 30);   // as if the level had earned 30
		int before = Coins;
		Assert.Contains("ad: rewarded video shown (slot 3)", Run("click " + results + "/Double Coins"));
		Assert.Equal(before + 60, Coins);

		// The results screen is gone with the scene: its reward no longer follows the shop's video.
		Run("click " + results + "/Restart", "wait 0.1", "click Shop", "click Watch Video");
		// The shop's video after the reload adds only its own 50 coins.
		Assert.Equal(before + 60 + 50, Coins);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void In_app_purchases_ask_the_store_which_answers_unpaid_and_nothing_changes()
	{
		StartGame();
		ToKitchen(100);
		Run("click Shop", "click In App Store");
		Assert.True(Find("In App Pop Up").activeSelf);
		// All three clicks run in one batch. With answersPaid left unset, the store answers that
		// nothing was paid.
		var lines = Run("click Buy 1000 Coins", "click Remove Ads", "click Restore");
		Assert.Contains("store: purchase thousand_coins -> not paid", lines);
		Assert.Contains("store: purchase remove_ads -> not paid", lines);
		Assert.Contains("store: restore purchases -> nothing paid", lines);
		Assert.Equal(100, Coins);
		Assert.Equal("100", CoinsText);
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Run("click Close Store");
		Assert.False(Find("In App Pop Up").activeSelf);
	}

	[Fact]
	public void In_app_purchases_paid_add_1000_coins_and_remove_ads_which_stops_interstitials()
	{
		StartGame();
		ToKitchen(100);
		// This is set before the clicks so that the store answers paid.
		BillingStore.answersPaid = true;
		Run("click Shop", "click In App Store");
		Assert.Contains("store: purchase thousand_coins -> paid", Run("click Buy 1000 Coins"));
		// 100 + 1000 = 1100.
		Assert.Equal(1100, Coins);
		Assert.Equal("1100", CoinsText);
		Assert.Contains("store: purchase remove_ads -> paid", Run("click Remove Ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Run("click Close Store", "click Close Shop");
		PlayLevel(1);
		// With RemoveAds at 1, Pause prints no ad line.
		Assert.DoesNotContain(Run("click Pause"), l => l.StartsWith("ad:"));

		// A restore on another phone brings remove ads back.
		PlayerPrefs.SetInt("RemoveAds", 0);
		Run("click Resume", "click Shop", "click In App Store");
		// Restore brings back remove_ads but not the coins, which stay at 1100.
		Assert.Contains("store: restore purchases -> remove_ads paid", Run("click Restore"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(1100, Coins);
	}
}
