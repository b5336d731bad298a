/*
 * Covers the steak-house level select and the flow of customers. ToKitchen starts the steak-house
 * build, can save CurrentLevel, and then presses the menu's Play and waits out the loading
 * transition; a saved CurrentLevel of n opens levels 1 to n+1. OrderIn maps a zero-based slot to
 * the one-based Order object. The timing checks rely on customers arriving at 0, 5 and 8 s into a
 * level, each with its own order timer. Several tests therefore derive their waits from an order's
 * timeOfOrder instead of using fixed numbers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The steak-house level select, and customers who come with orders.</summary>
public class SteakHouseLevelTests : GameTest
{
	/// <summary>Steak-house build, menu's Play, into the kitchen; savedLevel is CurrentLevel if given.</summary>
	void ToKitchen(int savedLevel = -1)
	{
		StartGame(steakhouse: true);
		// -1 means no saved level, which leaves the key unset as it is on a first start.
		if (savedLevel >= 0) PlayerPrefs.SetInt(Constants.currentLevel, savedLevel);
		Run("click Play", "wait 1.5");
		Assert.Equal(1, Player.SceneIndex);
	}

	string Text(string path) => Find(path).GetComponent<Text>().text;
	Order OrderIn(int slot) => Find("Order " + (slot + 1)).GetComponent<Order>();

	[Fact]
	public void First_start_opens_level_1_whose_target_screen_and_Play_start_the_level()
	{
		ToKitchen();
		Assert.True(Find("Level 1").GetComponent<Button>().enabled);
		Assert.False(Find("Level 2").GetComponent<Button>().enabled);
		// Clicking a disabled button only prints a line containing "button is disabled".
		Assert.Contains(Run("click Level 2"), l => l.Contains("button is disabled"));

		Run("click Level 1");
		Assert.False(Find("Level Selection").activeSelf);
		Assert.True(Find("Target Dialogue").activeSelf);
		Assert.Equal("LEVEL: 1", Text("Target Screen/Level"));
		Assert.Equal("0", Text("Target Screen/Coins/Text"));
		// Level 1's target screen shows 0 coins and 3 customers.
		Assert.Equal("3", Text("Target Screen/Customers/Text"));

		// 2.05 s after Play, the game-play screen is up and the three-minute level clock has run
		// down to 2:58.
		Run("click Play", "wait 2.05");
		Assert.True(Find("Game Play").activeSelf);
		Assert.False(Find("Target Dialogue").activeSelf);
		Assert.Equal("2:", Text("HUD/Clock/Minutes"));
		Assert.Equal("58", Text("HUD/Clock/Seconds"));
		Assert.Equal("0", Text("HUD/Customers/Served"));
		Assert.Equal("/3", Text("HUD/Customers/Total"));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Home_of_the_level_select_goes_to_scene_0()
	{
		ToKitchen();
		// The Home button is named by its path under Level Selection, because other screens have
		// their own Home.
		Run("click Level Selection/Home");
		Assert.Equal(0, Player.SceneIndex);
		Assert.NotNull(Find("Main Menu"));
	}

	[Fact]
	public void With_CurrentLevel_2_levels_1_to_3_are_open_with_their_saved_stars()
	{
		StartGame(steakhouse: true);
		PlayerPrefs.SetInt(Constants.currentLevel, 2);
		// The star keys count from level0 for level 1, so these two lines set the stars of levels
		// 1 and 2.
		PlayerPrefs.SetInt("level0AchievedStars", 3);
		PlayerPrefs.SetInt("level1AchievedStars", 2);
		Run("click Play", "wait 1.5");

		for (int n = 1; n <= 3; n++)
		{
			Assert.True(Find("Level " + n).GetComponent<Button>().enabled);
			Assert.Equal("Level Open", Find("Level " + n).GetComponent<Image>().sprite.name);
			Assert.Equal(n.ToString(), Text("Levels/Level " + n + "/Number"));
		}
		Assert.False(Find("Level 4").GetComponent<Button>().enabled);
		bool Star(int level, int s) => Find("Levels/Level " + level + "/Star " + s).GetComponent<Image>().enabled;
		Assert.True(Star(1, 1) && Star(1, 2) && Star(1, 3));
		Assert.True(Star(2, 1) && Star(2, 2) && !Star(2, 3));
		// Level 3 is open but has not been played, so it shows no stars.
		Assert.False(Star(3, 1));

		Run("click Level 3");
		Assert.Equal("LEVEL: 3", Text("Target Screen/Level"));
		// Level 3 asks for 4 customers.
		Assert.Equal("4", Text("Target Screen/Customers/Text"));
	}

	[Fact]
	public void Customers_come_at_once_after_5_s_and_after_8_s_with_their_orders_and_voices()
	{
		ToKitchen();
		// One second in, only the first slot has a customer, and a waiting voice line has been
		// printed.
		Run("click Level 1", "click Play", "wait 1");
		Assert.True(Find("Order 1").activeSelf);
		Assert.False(Find("Order 2").activeSelf);
		Assert.True(Printed("plays Male Wait"));

		// The second slot fills by 5.2 s and the third by 8.4 s.
		Run("wait 4.2");
		Assert.True(Find("Order 2").activeSelf);
		Assert.False(Find("Order 3").activeSelf);
		Run("wait 3.2");
		Assert.True(Find("Order 3").activeSelf);

		var list = JsonDataHandler.orderData["Orders List"];
		for (int slot = 0; slot < 3; slot++)
		{
			var order = OrderIn(slot);
			// Each slot's picture is named after its customer number.
			Assert.Equal(order.customerNumber.ToString(), Find("Order " + (slot + 1)).GetComponent<Image>().sprite.name);
			var wanted = order.isPlateOrder ? order.plateDataInfo : order.espetadaDataInfo;
			// Child 1 of an order holds the plate items and child 2 the espetada items. Only the
			// active children show what is wanted.
			var panel = Find("Order " + (slot + 1)).transform.GetChild(order.isPlateOrder ? 1 : 2);
			var shown = Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i).gameObject)
				.Where(g => g.activeSelf).Select(g => g.GetComponent<Image>().sprite.name).OrderBy(s => s);
			// Both sides are sorted, so the check does not depend on the order of the items.
			Assert.Equal(wanted.OrderBy(s => s), shown);
			// The order is one of the first four of AllData.json (level 1 draws from them).
			Assert.Contains(Enumerable.Range(0, 4), i => (int)list[i]["Timer"] == order.timeOfOrder
				&& list[i]["Order Array"].Count == wanted.Length);
		}
		// Each order's own timer runs.
		Assert.True(Find("Order 1/Timer/Fill").GetComponent<Image>().fillAmount < 1f);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void An_unserved_order_leaves_unpaid_at_its_time_and_the_next_customer_takes_the_slot_untimed()
	{
		ToKitchen(savedLevel: 2);
		// A saved CurrentLevel of 2 opens level 3, which has a fourth customer to take a freed
		// slot. By 9 s all three slots are taken.
		Run("click Level 3", "click Play", "wait 9");
		// Slots fill at 0, 5 and 8 s; the order that ends first leaves first.
		int[] came = { 0, 5, 8 };
		// The slot whose arrival time plus order time is smallest times out first. For example,
		// arriving at 5 with a 40 s order (ending at 45) beats arriving at 0 with a 50 s order
		// (ending at 50).
		int first = Enumerable.Range(0, 3).OrderBy(s => came[s] + OrderIn(s).timeOfOrder).First();
		int end = came[first] + OrderIn(first).timeOfOrder;
		// Three different customers hold the three slots.
		Assert.Equal(3, Enumerable.Range(0, 3).Select(s => OrderIn(s).customerNumber).Distinct().Count());

		// One second before that end, the slot still has its first customer.
		Run("wait " + (end - 9 - 1));
		Assert.NotEqual(4, OrderIn(first).customerNumber);
		// Three seconds later the order has timed out without paying, and the fourth customer sits
		// in that slot.
		Run("wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoins, 0));
		Assert.Equal(4, OrderIn(first).customerNumber);   // the fourth (last) customer
		Assert.False(OrderIn(first).isPlateOrder);   // an espetada order starts as not timed out: it pays in full
		Assert.False(OrderIn(first).isTimeOut);
		Assert.True(Find("Order " + (first + 1) + "/Timer").activeSelf);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void An_order_partly_served_pays_half_its_reward_when_its_time_runs_out()
	{
		ToKitchen();
		Run("click Level 1", "click Play");
		var order = OrderIn(0);
		Assert.True(order.isPlateOrder);
		Assert.Contains("1-0", order.plateDataInfo);   // a potato: ten seconds on a grill

		// Only the potato is served: 11 s cooks it, and the order records an item received while
		// the coins stay at zero.
		Run("drag Plate -> Tray 1", "drag Potato -> Vege Grid 1", "wait 11",
			"drag Dragged Items/Potato -> Tray 1");
		Assert.True(order.itemRecievedByPlate);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoins, 0));

		// The order started before these steps, so waiting its whole time from here always takes
		// it past its end.
		Run("wait " + order.timeOfOrder);
		// A partly served order pays half its reward by integer division, so a reward of 25 would
		// pay 12.
		Assert.Equal(order.reward / 2, PlayerPrefs.GetInt(Constants.totalCoins, 0));
		Assert.Equal((order.reward / 2).ToString(), Text("HUD/Coins/Text"));
		Assert.False(Find("Order 1/Timer").activeSelf);
	}

	[Fact]
	public void When_the_level_clock_reaches_0_every_order_ends()
	{
		// A saved CurrentLevel of 19 opens level 20. 238 s into it, all three orders are still
		// running with less than a minute on the clock.
		ToKitchen(savedLevel: 19);
		Run("click Level 20", "click Play", "wait 238");
		Assert.All(Enumerable.Range(1, 3), n => Assert.True(Find("Order " + n + "/Timer").activeSelf));
		Assert.Equal("0:", Text("HUD/Clock/Minutes"));

		// Three more seconds run the clock out. Every order timer is hidden, the manager flags the
		// timeout and the fail dialogue opens.
		Run("wait 3");
		Assert.Equal("00", Text("HUD/Clock/Seconds"));
		Assert.All(Enumerable.Range(1, 3), n => Assert.False(Find("Order " + n + "/Timer").activeSelf));
		Assert.True(Find("GameManager").GetComponent<GameManager>().isTimeOut);
		Assert.True(Find("Level Fail Dialogue").activeSelf);
	}
}
