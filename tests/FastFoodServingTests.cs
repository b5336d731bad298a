using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fast-food kitchen's serving: orders ticked off and paid, the bin, and the results
/// screens, each played with typed lines from the menu. Random is seeded 0, so the same orders
/// come each run (level 1 or 3 with nothing bought: slot 1 burger + hot dog, then burger + hot dog
/// again when it is paid before 20 s, slot 2 hot dog + fries at 20 s, slot 3 hot dog + fries at 25 s).
/// </summary>
public class FastFoodServingTests : GameTest
{
	/// <summary>Menu Play, level n, the target screen's Play: the level runs. Prefs are set first.</summary>
	void EnterLevel(int level, params (string key, int value)[] prefs)
	{
		StartGame();
		PlayerPrefs.SetInt("TComplete", 1);
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Run("click Play", "wait 1", "click Level " + level, "wait 2", "click Play");
	}

	int Pref(string key) => PlayerPrefs.GetInt(key, 0);
	string Text(string path) => Find(path).GetComponent<Text>().text;
	string Sprite(string path) => Find(path).GetComponent<Image>().sprite.name;
	OrderFF Order(int n) => Find("Order " + n).GetComponent<OrderFF>();
	PlatePlacementFF Slot(string name) => Find("Plate Slots/" + name).GetComponent<PlatePlacementFF>();
	GrillFF Grill(int n) => Find("Grill " + n).GetComponent<GrillFF>();

	/// <summary>Burger plate and hot-dog plate for slot 1 (paid at about 17 s).</summary>
	static readonly string[] ServeFirstCustomer =
	{
		"wait 1", "tap Plate", "tap Plate", "tap Plate", "tap Counter/Burger Bun", "tap Counter/Hot Dog Bun",
		"tap Counter/Patty", "tap Counter/Sausage", "tap Fryer", "wait 10.5",
		"drag Cooking/Patty -> Plates/Burger Slot 1", "drag Cooking/Sausage -> Plates/Hot Dog Slot 1",
		"drag Plates/Burger Slot 1 -> Order 1",
	};

	/// <summary>Level 1 or 3 with nothing bought: three customers paid in full, 30 coins each.</summary>
	static readonly string[] ServeWholeLevel = ServeFirstCustomer.Concat(new[]
	{
		"drag Plates/Hot Dog Slot 1 -> Order 1",
		// slot 1: burger + hot dog again; slot 2 (20 s): hot dog + fries
		"tap Plate", "tap Plate", "tap Plate", "tap Counter/Burger Bun", "tap Counter/Hot Dog Bun", "tap Counter/Hot Dog Bun",
		"tap Counter/Patty", "tap Counter/Sausage", "wait 10",
		"drag Cooking/Patty -> Plates/Burger Slot 1", "drag Cooking/Sausage -> Plates/Hot Dog Slot 1", "tap Counter/Sausage",
		"drag Plates/Hot Dog Slot 1 -> Order 2", "drag Fryer/Fries -> Order 2", "wait 10",
		"drag Cooking/Sausage -> Plates/Hot Dog Slot 2", "drag Plates/Hot Dog Slot 2 -> Order 1",
		"drag Plates/Burger Slot 1 -> Order 1", "wait 4",
	}).ToArray();

	[Fact]
	public void Served_parts_tick_off_a_full_order_pays_and_frees_its_slots_and_the_next_customer_comes()
	{
		EnterLevel(7, (Constants.currentLevelFF, 6));   // 5 customers: slot 4 comes at 30 s
		Run(ServeFirstCustomer);
		// The burger plate ticks its part off and the hub reads it as served; the customer waits for the hot dog.
		Assert.Equal(2, Find("GameManager").GetComponent<FFGameManager>().setTriggerOfGameManager);
		Assert.Empty(Order(1).burgerDataInfo);
		Assert.False(Find("Order 1/Bubble/Burger").activeSelf);
		Assert.True(Order(1).isOrderRunning);
		Assert.False(Slot("Burger Slot 1").isPlatePlaced);
		Assert.Null(Find("Plates/Burger Slot 1"));
		Assert.Equal(0, Pref(Constants.totalCoinsFF));

		Run("drag Plates/Hot Dog Slot 1 -> Order 1", "wait 3");
		Assert.Equal(30, Pref(Constants.totalCoinsFF));
		Assert.Equal(30, Pref("LevelCoins"));
		Assert.Equal(10, Pref(Constants.highScoreFF));
		Assert.Equal("30", Text("HUD/Coins/Coin Bar/Coins Text"));
		Assert.Equal("10", Text("HUD/Score/Score Text"));
		Assert.Equal("1", Text("HUD/Customers/Served"));
		Assert.True(Printed("animation: Coins 1 plays Coins 1"));
		Assert.False(Slot("Hot Dog Slot 1").isPlatePlaced);
		// The next customer takes slot 1 at once.
		Assert.True(Order(1).isOrderRunning);
		Assert.Equal("1", Sprite("Order 1"));
		Assert.Equal(new[] { "B-D", "P-1", "B-U" }, Order(1).burgerDataInfo);

		// Fries to slot 2 (hot dog + fries, 20 s): ticked off, the fryer is free again.
		Run("wait 5", "drag Fryer/Fries -> Order 2", "wait 1");
		Assert.Equal("", Order(2).fries);
		Assert.False(Find("Order 2/Bubble/Fries").activeSelf);
		Assert.False(Find("Fryer/Fries").GetComponent<ItemDragFF>().isMoveable);
		Assert.False(Find("Fryer").GetComponent<FriesFF>().isCooking);
		Assert.Equal("Fries Basket", Sprite("Fryer/Fries"));

		// The cake to slot 4 (burger + cake, 30 s): ticked off, the burger is still wanted.
		Run("wait 10", "drag cake plate -> Order 4", "wait 1");
		Assert.False(Order(4).isCakeActive);
		Assert.False(Find("Order 4/Bubble/Cake").activeSelf);
		Assert.True(Order(4).isOrderRunning);
		Assert.Equal(3, Order(4).burgerDataInfo.Count);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void A_plate_whose_toppings_differ_and_a_drink_not_wanted_go_back_a_wanted_drink_refills_its_glass()
	{
		EnterLevel(1, ("Ketchup Place Purchased Unlocked", 1), ("Glass 1 Place Purchased Unlocked", 1),
			("Lettuce Place Purchased Unlocked", 1));
		// Slot 1: hot dog with ketchup + drink; slot 3 (25 s): burger + fries.
		Run("wait 1", "tap Plate", "tap Counter/Burger Bun", "tap Counter/Patty", "wait 10.5",
			"drag Cooking/Patty -> Plates/Burger Slot 1", "drag Lettuce -> Plates/Burger Slot 1",
			"drag Glass 1 -> Order 1", "wait 0.5");
		Assert.Equal("", Order(1).coldDrink);
		Assert.False(Find("Order 1/Bubble/Drink").activeSelf);
		Assert.True(Order(1).isOrderRunning);
		Assert.False(Find("Glass 1").GetComponent<ItemDragFF>().isMoveable);   // refilling
		Assert.True(Find("Drink Machine 1/Fill").GetComponent<Image>().fillAmount < 1f);
		Assert.Equal(0, Find("Dragged Items").transform.childCount);

		Run("wait 14", "drag Plates/Burger Slot 1 -> Order 3", "wait 1");
		var plate = Find("Plates/Burger Slot 1");
		Assert.NotNull(plate);
		Assert.Contains("L-1", plate.GetComponent<PlateFF>().burgerInformations);
		Assert.Equal(Find("Plate Slots/Burger Slot 1").transform.position, plate.transform.position);
		Assert.True(Slot("Burger Slot 1").isPlatePlaced);
		Assert.Equal(new[] { "B-D", "P-1", "B-U" }, Order(3).burgerDataInfo);

		Assert.True(Find("Glass 1").GetComponent<ItemDragFF>().isMoveable);   // full again
		Run("drag Glass 1 -> Order 3", "wait 1");
		Assert.Equal(0, Find("Dragged Items").transform.childCount);          // the copy went back and is gone
		Assert.True(Find("Glass 1").GetComponent<ItemDragFF>().isMoveable);
		Assert.Equal(0, Pref(Constants.totalCoinsFF));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void The_bin_takes_10_coins_for_a_patty_a_plate_and_a_burnt_sausage_and_frees_grill_and_slot()
	{
		EnterLevel(1);
		Run("wait 1", "tap Plate", "tap Counter/Burger Bun", "tap Counter/Patty", "tap Counter/Sausage", "wait 10.5",
			"drag Cooking/Patty -> Bin");
		Assert.Equal(-10, Pref(Constants.totalCoinsFF));
		Assert.Equal("-10", Text("HUD/Coins/Coin Bar/Coins Text"));
		Assert.True(Find("Trash Cost").activeSelf);
		Assert.Equal(new Color(1, 0, 0, 1), Find("Trash Cost").GetComponent<Text>().color);
		Assert.Equal("Bin Open", Sprite("Bin"));
		Assert.False(Grill(1).isFilled);
		Run("wait 1");
		Assert.Null(Find("Cooking/Patty"));
		Assert.Equal("Bin Closed", Sprite("Bin"));

		// A plate taken over the bin and away is not thrown when let go elsewhere.
		Run("drag Plates/Burger Slot 1 -> Bin -> Fryer", "wait 1");
		Assert.Equal(-10, Pref(Constants.totalCoinsFF));
		Assert.True(Slot("Burger Slot 1").isPlatePlaced);
		Assert.Equal("Bin Closed", Sprite("Bin"));

		Run("drag Plates/Burger Slot 1 -> Bin", "wait 1");
		Assert.Equal(-20, Pref(Constants.totalCoinsFF));
		Assert.Null(Find("Plates/Burger Slot 1"));
		Assert.False(Slot("Burger Slot 1").isPlatePlaced);

		Run("wait 20");
		Assert.True(Find("Cooking/Sausage").GetComponent<ItemSpecificationsFF>().isBurned);
		Run("drag Cooking/Sausage -> Bin", "wait 1");
		Assert.Equal(-30, Pref(Constants.totalCoinsFF));
		Assert.Null(Find("Cooking/Sausage"));
		Assert.False(Grill(2).isFilled);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Every_customer_served_shows_level_complete_pays_the_tip_saves_progress_and_restart_reloads()
	{
		EnterLevel(1);
		Run(ServeWholeLevel);
		Assert.False(Order(3).isOrderRunning);            // slot 1 was paid before 20 s, so no third timed customer
		Assert.True(Find("Level Complete Dialogue").activeSelf);
		Assert.False(Find("Level Fail Dialogue").activeSelf);
		Assert.All(new[] { 1, 2, 3 }, s => Assert.Equal("Star Full", Sprite("Level Complete/Star " + s)));
		Assert.Equal("3", Text("Level Complete/Info/Served/Served Text"));
		Assert.Equal("/3", Text("Level Complete/Info/Served/Total Text"));
		Assert.Equal("90", Text("Level Complete/Coins/Coins Text"));
		Assert.Equal("90", Text("Level Complete/Total Earning"));
		Assert.Equal("30", Text("Level Complete/Info/Score/Score Text"));
		Assert.Equal("1:24", Text("Level Complete/Info/Time/Minutes Text") + Text("Level Complete/Info/Time/Seconds Text"));
		int tip = int.Parse(Text("Level Complete/Tip"));
		Assert.InRange(tip, 2, 4);
		Assert.Equal(90, Pref("LevelCoins"));
		Assert.Equal(90 + tip, Pref(Constants.totalCoinsFF));
		Assert.Equal((90 + tip).ToString(), Text("HUD/Coins/Coin Bar/Coins Text"));
		Assert.Equal(1, Pref(Constants.currentLevelFF));
		Assert.Equal(3, Pref("levelFF0AchievedStars"));
		Run("wait 2");
		Assert.False(Find("Rate Us Pop Up").activeSelf);   // only after levels 3, 6, 9 ...

		Run("click Level Complete/Restart", "wait 0.5");
		Assert.Equal(1, Player.SceneIndex);
		Assert.True(Find("Level Selection").activeSelf);
		Assert.True(Find("Level 2").GetComponent<Button>().enabled);
		Assert.True(Find("Level 1/Star 3").GetComponent<Image>().enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Level_3_cleared_shows_rate_us_whose_yes_opens_the_store_and_home_goes_to_the_running_menu()
	{
		// The player answered the rating dialogue before: the results screen stops time.
		EnterLevel(3, (Constants.currentLevelFF, 2), ("isRateUsCalled", 1));
		Run(ServeWholeLevel);
		Assert.Equal(3, Pref(Constants.currentLevelFF));
		Assert.Equal(3, Pref("levelFF2AchievedStars"));
		Assert.True(Find("Rate Us Pop Up").activeSelf);
		Assert.Equal(0f, Time.timeScale);

		var lines = Run("click Rate Us Pop Up/Yes");
		Assert.Contains(lines, l => l.Contains("open url https://play.google.com/store/apps/details?id="));
		Run("click Rate Us Pop Up/No");
		Assert.False(Find("Rate Us Pop Up").activeSelf);

		Run("click Level Complete/Home", "wait 0.5");
		Assert.Equal(0, Player.SceneIndex);
		Assert.Equal(1f, Time.timeScale);
		Run("click Play", "wait 1.5");                    // the menu runs: its Play loads the kitchen
		Assert.Equal(1, Player.SceneIndex);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Time_up_shows_level_fail_keeps_progress_and_a_part_served_late_pays_half()
	{
		EnterLevel(7, (Constants.currentLevelFF, 6));   // 5 customers, 2 minutes
		Run("wait 1", "tap Plate", "tap Counter/Burger Bun", "tap Counter/Patty", "wait 10.5",
			"drag Cooking/Patty -> Plates/Burger Slot 1", "drag Plates/Burger Slot 1 -> Order 1", "wait 1");
		Assert.True(Order(1).isOrderRunning);             // the hot dog is still wanted
		Run("wait 80");
		Assert.Equal(15, Pref(Constants.totalCoinsFF));   // slot 1 ran out with its burger in: 30 / 2
		Assert.Equal("0", Text("HUD/Customers/Served"));
		Assert.False(Find("Level Fail Dialogue").activeSelf);

		Run("wait 40");
		Assert.True(Find("Level Fail Dialogue").activeSelf);
		Assert.False(Find("Level Complete Dialogue").activeSelf);
		Assert.All(new[] { 1, 2, 3 }, s => Assert.Equal("Star Empty", Sprite("Level Fail/Star " + s)));
		Assert.Equal("0", Text("Level Fail/Info/Served/Served Text"));
		Assert.Equal("/5", Text("Level Fail/Info/Served/Total Text"));
		Assert.All(Enumerable.Range(1, 4), n => Assert.False(Find("Order " + n).activeSelf));
		Assert.Equal(6, Pref(Constants.currentLevelFF));
		Assert.Equal(0, Pref("levelFF6AchievedStars"));
		Assert.Equal(15, Pref(Constants.totalCoinsFF));   // no tip on a fail
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Every_customer_gone_unserved_before_time_up_shows_level_fail_and_keeps_progress()
	{
		EnterLevel(1);                                    // 3 customers, 2 minutes; the last leaves at about 110 s
		Run("wait 112");
		Assert.False(Find("GameManager").GetComponent<FFGameManager>().isTimeOut);   // the level clock still runs
		Assert.True(Find("Level Fail Dialogue").activeSelf);
		Assert.False(Find("Level Complete Dialogue").activeSelf);
		Assert.Equal(0, Pref(Constants.currentLevelFF));
	}
}
