/*
 * Checks what the steak-house kitchen charges, pays and saves: grill purchases and how they
 * persist, the three paid power-ups, and the level complete and level fail screens. ToKitchen
 * starts the steak-house build in memory, writes the given PlayerPrefs before the menu's Play, and
 * waits out the loading transition. Coins is read straight from PlayerPrefs, so it shows the saved
 * total, while the HUD texts show what the screen displays; both are asserted where they must
 * agree. The first test instead uses a temporary prefs file across two starts and sets
 * PlayerPrefs.FilePath back to null in its finally block.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Unlocking, power-ups and the results screen of the steak-house kitchen.</summary>
public class SteakHouseResultsTests : GameTest
{
	/// <summary>Menu's Play into the steak-house kitchen, with the given prefs saved first.</summary>
	void ToKitchen(params (string key, int value)[] prefs)
	{
		StartGame(steakhouse: true);
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Run("click Play", "wait 1.5");
		Assert.Equal(1, Player.SceneIndex);
	}

	string Text(string path) => Find(path).GetComponent<Text>().text;
	int Coins => PlayerPrefs.GetInt(Constants.totalCoins, 0);
	Grill GrillOf(string name) => Find(name).GetComponent<Grill>();
	/// <summary>
	/// A grill counts as locked while its own Image is enabled, and buying the grill disables that
	/// Image.
	/// </summary>
	bool Locked(string grill) => Find(grill).GetComponent<Image>().enabled;

	[Fact]
	public void Levels_unlock_their_items_and_a_bought_grill_stays_open_on_a_new_start()
	{
		// A unique file name keeps the unlocks saved by this test apart from any other prefs file.
		string prefsFile = Path.Combine(Path.GetTempPath(), "steak-results-" + System.Guid.NewGuid() + ".prefs");
		try
		{
			Commands.Start(true, prefsFile);
			Output.Clear();
			// 130 coins buy the 50-coin vegetable grill but leave 80, which is short of a 100-coin
			// meat grill.
			PlayerPrefs.SetInt(Constants.totalCoins, 130);
			Run("click Play", "wait 1.5", "click Level 1", "click Play", "wait 1.5");
			Assert.Equal("Potato", Find("Potato Slot/Potato").GetComponent<Image>().sprite.name);
			// Playing level 1 saves the steak's unlock key.
			Assert.Equal(1, PlayerPrefs.GetInt("Steak 1 Unlocked", 0));
			Assert.Equal("Locked Corn", Find("Corn Slot/Corn").GetComponent<Image>().sprite.name);

			Run("tap Vege Grid 3");
			Assert.True(Find("Purchase Dialogue").activeSelf);
			Assert.Equal("You Can Purchase This Grill By 50 Coins. Are You Sure Want To Purchase?", Text("Purchase Pop up/Message"));
			// With enough coins, OK takes 50 coins, saves the grill's unlock key and removes the
			// lock. The second of waiting lets the dialogue close.
			Run("click OK", "wait 1");
			Assert.False(Find("Purchase Dialogue").activeSelf);
			Assert.Equal(80, Coins);
			Assert.Equal("80", Text("HUD/Coins/Text"));
			Assert.Equal(1, PlayerPrefs.GetInt("Vege Grid 3 Unlocked", 0));
			Assert.False(Locked("Vege Grid 3"));

			// 80 coins do not buy a meat grill: OK closes and takes nothing; Not now closes too.
			Run("tap Steak Grid 3");
			Assert.Equal("You Can Purchase This Grill By 100 Coins.You Don't Have Enough Coins", Text("Purchase Pop up/Message"));
			Run("click OK", "wait 1");
			Assert.Equal(80, Coins);
			Assert.True(Locked("Steak Grid 3"));
			// Not Now closes the dialogue without charging anything.
			Run("tap Steak Grid 4", "click Not Now", "wait 1");
			Assert.False(Find("Purchase Dialogue").activeSelf);
			Assert.Equal(80, Coins);
			// A culling mask of -1 means every layer, so closing the dialogues leaves the camera
			// drawing everything.
			Assert.Equal(-1, Find("Main Camera").GetComponent<Camera>().cullingMask);

			// A new start: the saved unlocks are shown before any level is played, and the bought grill cooks.
			Commands.Start(true, prefsFile);
			Output.Clear();
			// These values are written after the start and before Play, so the kitchen reads them.
			// 100 coins are enough for the espetada grill bought below.
			PlayerPrefs.SetInt("BBQ Unlocked", 1);
			PlayerPrefs.SetInt(Constants.totalCoins, 100);
			Run("click Play", "wait 1.5");
			Assert.Equal("Potato", Find("Potato Slot/Potato").GetComponent<Image>().sprite.name);
			Assert.False(Locked("Vege Grid 3"));
			Assert.True(Find("Vege Grid 3").GetComponent<BoxCollider2D>().enabled);
			Assert.True(Locked("Steak Grid 3"));
			Run("click Level 1", "click Play", "drag Potato Slot/Potato -> Vege Grid 3");
			Assert.True(GrillOf("Vege Grid 3").isFilled);

			// A locked espetada grill sends the espetada back; bought, it takes and cooks it.
			Run("drag BBQ Slot/BBQ -> Espetada Grill 2");
			Assert.False(GrillOf("Espetada Grill 2 Stand").isFilled);
			Run("tap Espetada Grill 2", "click OK", "wait 1", "drag BBQ Slot/BBQ -> Espetada Grill 2");
			Assert.True(GrillOf("Espetada Grill 2 Stand").isFilled);
			Assert.Empty(Exceptions);
		}
		finally
		{
			// Prefs go back to memory before the file is deleted, so later tests do not write to
			// it.
			PlayerPrefs.FilePath = null;
			File.Delete(prefsFile);
		}
	}

	[Fact]
	public void Extra_time_and_stop_time_take_their_coins_and_work_the_clock_and_none_works_below_its_price()
	{
		// With 140 coins, Extra Time takes 50 and Stop Time the remaining 90, which leaves too few
		// for Auto Trash.
		ToKitchen((Constants.totalCoins, 140));
		Run("click Level 1", "click Play", "wait 2.05");
		Assert.Equal("2:", Text("HUD/Clock/Minutes"));

		// Extra Time adds a minute, turning 2:58 into 3:58, and its button is disabled after one
		// use.
		Run("click Extra Time");
		Assert.Equal(90, Coins);
		Assert.Equal("3:", Text("HUD/Clock/Minutes"));
		Assert.Equal("58", Text("HUD/Clock/Seconds"));
		Assert.False(Find("Extra Time").GetComponent<Button>().enabled);

		// With the clock stopped, it still shows 3:58 three seconds later.
		Run("click Stop Time", "wait 3");
		Assert.Equal(0, Coins);
		Assert.Equal("0", Text("HUD/Coins/Text"));
		Assert.Equal("3:", Text("HUD/Clock/Minutes"));
		Assert.Equal("58", Text("HUD/Clock/Seconds"));

		// At 0 coins, Auto Trash charges nothing, stays clickable and leaves auto trash off.
		Run("click Auto Trash");
		Assert.Equal(0, Coins);
		Assert.True(Find("Auto Trash").GetComponent<Button>().enabled);
		Assert.False(Find("Grills").GetComponent<GrillManager>().isAutoTrash);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Auto_trash_takes_130_coins_and_bins_a_burnt_item_from_its_grill_without_the_bin_fine()
	{
		ToKitchen((Constants.totalCoins, 300));
		// 300 - 130 leaves 170 coins.
		Run("click Level 1", "click Play", "click Auto Trash");
		Assert.Equal(170, Coins);
		Assert.Equal("170", Text("HUD/Coins/Text"));

		// After 12 s the potato is cooked but still on the grill.
		Run("drag Potato Slot/Potato -> Vege Grid 1", "wait 12");
		Assert.True(GrillOf("Vege Grid 1").isFilled);
		Run("wait 13");   // cooked after 10 s, burnt 15 s later, then binned
		Assert.False(GrillOf("Vege Grid 1").isFilled);
		Assert.True(Find("Dragged Items/Potato").GetComponent<ItemSpecifications>().isBurned);
		// A potato put on the freed grill before the burnt one is gone cooks; the burnt one goes.
		Run("drag Potato Slot/Potato -> Vege Grid 1", "wait 1");
		Assert.True(GrillOf("Vege Grid 1").isFilled);
		// Only one item is left under Dragged Items: the burnt potato has gone and the new one
		// remains.
		Assert.Equal(1, Find("Dragged Items").transform.childCount);
		Assert.False(Find("Dragged Items/Potato").GetComponent<ItemSpecifications>().isBurned);
		// Auto trash charges no bin fine, so the coins stay at 170, yet the burn tutorial key is
		// still recorded.
		Assert.Equal(170, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.vegiBurnTotrial, 0));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Serving_every_customer_shows_Level_Complete_saves_progress_and_Restart_shows_an_ad()
	{
		ToKitchen();
		// The plates go onto the trays as customers arrive at 0, 5 and 8 s, and the first steak
		// starts cooking at once.
		Run("click Level 1", "click Play", "drag Plate Slot/Plate -> Tray 1", "drag Steak 1 Slot/Steak 1 -> Steak Grid 1",
			"wait 5", "drag Plate Slot/Plate -> Tray 2", "wait 3", "drag Plate Slot/Plate -> Tray 3",
			"wait 1.5", "drag Potato Slot/Potato -> Vege Grid 1", "wait 11");
		// Seeded orders: slots 1 and 3 want a steak and a potato, slot 2 also a broccoli.
		string[] Wants(int slot) => Find("Order " + slot).GetComponent<Order>().plateDataInfo
			.Where(s => !string.IsNullOrEmpty(s)).OrderBy(s => s).ToArray();
		Assert.Equal(new[] { "0-0", "1-0" }, Wants(1));
		Assert.Equal(new[] { "0-0", "1-0", "1-1" }, Wants(2));
		Assert.Equal(new[] { "0-0", "1-0" }, Wants(3));

		// A steak cooks two sides (about 21 s), so one steak at a time: slot 1, slot 3, slot 2.
		Run("drag Dragged Items/Steak 1 -> Tray 1", "drag Dragged Items/Potato -> Tray 1",
			"drag Steak 1 Slot/Steak 1 -> Steak Grid 1", "drag Potato Slot/Potato -> Vege Grid 1", "wait 22",
			"drag Dragged Items/Steak 1 -> Tray 3", "drag Dragged Items/Potato -> Tray 3",
			"drag Steak 1 Slot/Steak 1 -> Steak Grid 1", "drag Potato Slot/Potato -> Vege Grid 1",
			"drag Brocoly Slot/Brocoly -> Vege Grid 2", "wait 22",
			"drag Dragged Items/Steak 1 -> Tray 2", "drag Dragged Items/Potato -> Tray 2",
			"drag Dragged Items/Brocoly -> Tray 2", "wait 5");

		// The last serve and 5 s of waiting leave every customer paid, which opens Level Complete.
		Assert.True(Find("Level Complete Dialogue").activeSelf);
		Assert.False(Find("Level Fail Dialogue").activeSelf);
		Assert.All(Enumerable.Range(1, 3), s => Assert.Equal("Star", Find("Level Complete/Star " + s).GetComponent<Image>().sprite.name));
		Assert.Equal("3", Text("Level Complete/Stats/Customers/Served"));
		Assert.Equal("/3", Text("Level Complete/Stats/Customers/Total"));
		Assert.Equal("1", Text("Level Complete/Stats/Time/Minutes"));
		// The three orders take the coins from zero to 170, and the score reads 30.
		Assert.Equal(170, Coins);
		Assert.Equal("170", Text("Level Complete/Coins/Text"));
		Assert.Equal("30", Text("Level Complete/Stats/Score/Text"));
		// CurrentLevel moves from 0 to 1, and level 1's three stars are saved under
		// level0AchievedStars.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevel, 0));
		Assert.Equal(3, PlayerPrefs.GetInt("level0AchievedStars", 0));
		// The results screen pauses the game with a time scale of 0, and Restart sets it back to
		// 1.
		Assert.Equal(0f, Time.timeScale);

		// Without RemoveAds, Restart prints an interstitial line and returns to the level select,
		// where level 2 is now open.
		Assert.Contains("ad: interstitial shown (slot 0)", Run("click Level Complete/Restart", "wait 0.5"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("Level Selection").activeSelf);
		Assert.True(Find("Level 2").GetComponent<Button>().enabled);
		Assert.True(Find("Levels/Level 1/Star 3").GetComponent<Image>().enabled);
	}

	[Fact]
	public void When_time_runs_out_Level_Fail_shows_progress_stays_and_with_RemoveAds_Restart_shows_no_ad()
	{
		// A saved CurrentLevel of 9 opens level 10, and RemoveAds set to 1 keeps Restart from
		// showing an ad.
		ToKitchen((Constants.currentLevel, 9), ("RemoveAds", 1));
		// 185 s outlasts level 10's clock, so the level ends because time runs out.
		Run("click Level 10", "click Play", "wait 185");
		Assert.True(Find("GameManager").GetComponent<GameManager>().isTimeOut);
		Assert.True(Find("Level Fail Dialogue").activeSelf);
		Assert.False(Find("Level Complete Dialogue").activeSelf);
		Assert.Equal("/6", Text("Level Fail/Stats/Customers/Total"));
		// A failed level leaves CurrentLevel at 9, so level 11 stays locked.
		Assert.Equal(9, PlayerPrefs.GetInt(Constants.currentLevel, 0));

		var lines = Run("click Level Fail/Restart", "wait 0.5");
		Assert.DoesNotContain(lines, l => l.StartsWith("ad:"));
		Assert.True(Find("Level 10").GetComponent<Button>().enabled);
		Assert.False(Find("Level 11").GetComponent<Button>().enabled);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Home_of_the_results_goes_to_scene_0_whose_Play_opens_the_kitchen_again()
	{
		ToKitchen((Constants.currentLevel, 9));
		Run("click Level 10", "click Play", "wait 185");
		Assert.True(Find("Level Fail Dialogue").activeSelf);

		Run("click Level Fail/Home");
		Assert.Equal(0, Player.SceneIndex);
		// From the menu, Play and the loading wait lead back to scene 1 and its level select.
		Run("click Play", "wait 1.5");
		Assert.Equal(1, Player.SceneIndex);
		Assert.True(Find("Level Selection").activeSelf);
	}

	[Fact]
	public void Every_customer_gone_unserved_before_time_up_shows_level_fail_and_keeps_progress()
	{
		ToKitchen();
		Run("click Level 1", "click Play", "wait 110");   // 3 customers, 3 minutes; the last leaves at about 100 s
		// The fail comes from every customer leaving, not from the clock, so isTimeOut stays
		// false.
		Assert.False(Find("GameManager").GetComponent<GameManager>().isTimeOut);
		Assert.True(Find("Level Fail Dialogue").activeSelf);
		Assert.False(Find("Level Complete Dialogue").activeSelf);
		Assert.Equal("0", Text("Level Fail/Stats/Customers/Served"));   // the paid count
		// Nothing was served, so CurrentLevel stays at 0.
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.currentLevel, 0));
	}
}
