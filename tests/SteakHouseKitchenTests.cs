/*
 * Plays the steak-house kitchen by dragging items between named objects, tapping, clicking and
 * waiting simulated seconds. It then reads component flags (ItemSpecifications, Grill, ItemDrag,
 * PlatePlacement, Order), sprite names, HUD texts and PlayerPrefs keys. ToKitchen starts the
 * steak-house build, writes any given prefs before the menu's Play and checks that scene 1 loaded;
 * PlayLevel1 adds the choice of level 1. Items a drag puts into play are found under Dragged
 * Items, while the counter keeps its own copy in its slot, so paths with and without that prefix
 * name different objects. Waits are timed against cooking and pick times, with a few tenths of a
 * second of slack.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Cooking, plating and serving, the bin and the tutorial of the steak house.</summary>
public class SteakHouseKitchenTests : GameTest
{
	/// <summary>Steak-house build, into the kitchen with these saved prefs (key, value).</summary>
	void ToKitchen(params (string key, int value)[] prefs)
	{
		StartGame(steakhouse: true);
		// The prefs are written after StartGame and before Play, so the kitchen finds them when it
		// loads.
		foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
		// 1.5 s covers the one-second loading transition into scene 1.
		Run("click Play", "wait 1.5");
		Assert.Equal(1, Player.SceneIndex);
	}

	void PlayLevel1()
	{
		ToKitchen();
		Run("click Level 1", "click Play");
	}

	Grill GrillOf(string name) => Find(name).GetComponent<Grill>();
	/// <summary>
	/// The null-conditional returns null rather than throwing when the item was never dragged out
	/// or has gone back.
	/// </summary>
	ItemSpecifications Dragged(string name) => Find("Dragged Items/" + name)?.GetComponent<ItemSpecifications>();
	/// <summary>
	/// This is the saved coin total, which is 0 while the key is unset.
	/// </summary>
	int Coins => PlayerPrefs.GetInt(Constants.totalCoins, 0);

	[Fact]
	public void A_steak_cooks_on_a_steak_grill_turned_half_way_then_can_be_dragged_and_burns_if_left()
	{
		PlayLevel1();
		Run("drag Steak 1 -> Steak Grid 1");
		Assert.NotNull(Find("Counter/Steak 1 Slot/Steak 1"));          // the counter keeps its own
		Assert.True(GrillOf("Steak Grid 1").isFilled);
		var steak = Dragged("Steak 1");
		Assert.True(steak.isItemOnGrill);
		// An item on the grill cannot be dragged. It becomes movable only once it is cooked.
		Assert.False(steak.GetComponent<ItemDrag>().isMoveable);

		Run("wait 10.3");   // first side done: the steak is turned
		Assert.StartsWith("Steak 1 Turn", Find("Dragged Items/Steak 1/Images Of Steak").GetComponent<Image>().sprite.name);
		Assert.False(steak.isCooked);
		// About 20.6 s in total covers both sides of the steak.
		Run("wait 10.3");
		Assert.True(steak.isCooked);
		Assert.True(steak.GetComponent<ItemDrag>().isMoveable);
		Assert.Equal("Steak 1 Cooked", Find("Dragged Items/Steak 1/Images Of Steak").GetComponent<Image>().sprite.name);

		// Left for the pick time after cooking, the steak flips from cooked to burned; the extra
		// 0.2 s is slack.
		Run("wait " + (Constants.pickTimeOfSteak + 0.2f));
		Assert.True(steak.isBurned);
		Assert.False(steak.isCooked);
		// Exceptions holds the lines printed for errors thrown in game code, so the whole sequence
		// must run without any.
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Food_dropped_on_a_grill_of_another_kind_or_on_no_grill_goes_back()
	{
		PlayLevel1();
		// Half a second lets the rejected item travel back and leave Dragged Items, and the grill
		// stays unfilled.
		Run("drag Brocoly -> Steak Grid 1", "wait 0.5");
		Assert.Null(Find("Dragged Items/Brocoly"));
		Assert.False(GrillOf("Steak Grid 1").isFilled);
		Run("drag Steak 1 -> Vege Grid 2", "wait 0.5");
		Assert.Null(Find("Dragged Items/Steak 1"));
		Assert.False(GrillOf("Vege Grid 2").isFilled);
		// An order is not a drop target at all, so the potato goes back as well.
		Run("drag Potato -> Order 1", "wait 0.5");
		Assert.Null(Find("Dragged Items/Potato"));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void A_vegetable_cooks_in_its_time_burns_past_its_pick_time_and_a_touch_sets_it_in_place()
	{
		PlayLevel1();
		// Cooking time plus 0.2 s puts the check just after the potato turns cooked, when its
		// animation is running.
		Run("drag Potato -> Vege Grid 1", $"wait {Constants.cookingTimeOfVegitable + 0.2f}");
		var potato = Dragged("Potato");
		Assert.True(potato.isCooked);
		Assert.True(potato.GetComponent<Animation>().isPlaying);

		// A tap stops that animation and snaps the potato to its grill's position.
		Run("tap Dragged Items/Potato");
		Assert.False(potato.GetComponent<Animation>().isPlaying);
		Assert.Equal(Find("Grills/Vege Grid 1").transform.position, potato.transform.position);

		// A further pick time burns the potato and switches its sprite.
		Run($"wait {Constants.PickTimeOfVegitable}");
		Assert.True(potato.isBurned);
		Assert.Equal("Potato Burnt", potato.GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void A_full_plate_is_served_the_customer_pays_and_grills_and_tray_are_free_again()
	{
		PlayLevel1();
		var order = Find("Order 1").GetComponent<Order>();
		Assert.Equal(new[] { "0-0", "1-0" }, order.plateDataInfo);   // steak and potato

		Run("drag Espetada Plate -> Tray 1", "wait 0.5");              // not the plate it wants
		Assert.False(Find("Tray 1").GetComponent<PlatePlacement>().isFilled);
		Run("drag Plate -> Tray 1");
		Assert.True(Find("Tray 1").GetComponent<PlatePlacement>().isFilled);

		// 21 s covers both steak sides and the vegetables' cooking time, so all three are cooked
		// when the drags below start.
		Run("drag Steak 1 -> Steak Grid 1", "drag Potato -> Vege Grid 1", "drag Brocoly -> Vege Grid 2", "wait 21");
		Run("drag Dragged Items/Brocoly -> Tray 1", "wait 0.5");        // not wanted: back to its grill
		Assert.Equal(Find("Grills/Vege Grid 2").transform.position, Find("Dragged Items/Brocoly").transform.position);

		Run("drag Dragged Items/Potato -> Tray 1");
		Assert.False(Find("Order 1/Plate Order/Plate Item 3").GetComponent<Image>().enabled);   // ticked off
		// The steak completes the plate, and the second of waiting lets the payment and the
		// customer's leaving run.
		Run("drag Dragged Items/Steak 1 -> Tray 1", "wait 1");

		// One served order, starting from zero coins, leaves exactly its reward in the total.
		Assert.Equal(order.reward, Coins);
		// One served customer gives a high score of 10.
		Assert.Equal(10, PlayerPrefs.GetInt(Constants.highScore, 0));
		Assert.Equal(order.reward.ToString(), Find("HUD/Coins/Text").GetComponent<Text>().text);
		Assert.Equal("1", Find("HUD/Customers/Served").GetComponent<Text>().text);
		Assert.False(Find("Order 1/Timer").activeSelf);                 // the customer left
		Assert.False(GrillOf("Steak Grid 1").isFilled);
		Assert.False(GrillOf("Vege Grid 1").isFilled);
		// The unwanted broccoli still sits on its grill, so that is the only grill left filled.
		Assert.True(GrillOf("Vege Grid 2").isFilled);
		Assert.False(Find("Tray 1").GetComponent<PlatePlacement>().isFilled);
		Assert.Null(Find("Dragged Items/Plate"));
	}

	[Fact]
	public void A_served_slot_takes_the_next_customer_while_any_are_left()
	{
		// A saved CurrentLevel of 2 opens levels up to 3 in the level select.
		ToKitchen((Constants.currentLevel, 2));
		Run("click Level 3", "click Play");   // four customers
		var order = Find("Order 1").GetComponent<Order>();
		Assert.False(order.isPlateOrder);
		Assert.Equal(new[] { "2-0", "1-1", "5-0" }, order.espetadaDataInfo);   // espetada, brocoly, drink

		// Waiting 11 s cooks the espetada and the broccoli before both go onto the tray.
		Run("drag Espetada Plate -> Tray 1", "drag BBQ -> Espetada Grill 1", "drag Brocoly -> Vege Grid 1",
			"wait 11", "drag Dragged Items/BBQ -> Tray 1", "drag Dragged Items/Brocoly -> Tray 1");
		Assert.True(Find("Glass 1").GetComponent<ItemDrag>().isMoveable);   // filled by now (7 s)
		// The glass is the last item. Two seconds let the order pay and the slot turn over to the
		// next customer.
		Run("drag Glass 1 -> Tray 1", "wait 2");
		Assert.Equal(order.reward, Coins);
		Assert.False(GrillOf("Espetada Grill 1").isFilled);
		Assert.False(Find("Glass 1").GetComponent<ItemDrag>().isMoveable);   // the glass refills
		Assert.Equal(4, order.customerNumber);                                 // the fourth customer
		Assert.True(Find("Order 1/Timer").activeSelf);
	}

	[Fact]
	public void The_rice_cooker_fills_the_bowl_which_goes_on_an_espetada_plate()
	{
		// A saved CurrentLevel of 5 opens level 6, where the rice cooker is in play.
		ToKitchen((Constants.currentLevel, 5));
		Run("click Level 6", "click Play");
		var bowl = Find("Counter/Rice Bowl Slot/Rice Bowl");
		Run("tap Counter/Rice Bowl Slot/Rice Bowl", "wait 8.1");   // and the third customer comes
		Assert.Equal("Rice Bowl Filled", bowl.GetComponent<Image>().sprite.name);
		Assert.Equal("Rice Cooker Lid Closed", Find("Rice Cooker/Lid").GetComponent<Image>().sprite.name);
		Assert.True(bowl.GetComponent<ItemDrag>().enabled);
		// Filling the bowl records its tutorial key.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.riceFillTotrial, 0));

		// The first customer wants espetada with rice (seeded draw).
		int slot = 0;
		Assert.Equal(new[] { "2-0", "4-0" }, Find("Order 1").GetComponent<Order>().espetadaDataInfo);
		// slot + 1 turns the zero-based slot into the one-based tray name, which is Tray 1 here.
		Run("drag Espetada Plate -> Tray " + (slot + 1), "drag Counter/Rice Bowl Slot/Rice Bowl -> Tray " + (slot + 1), "wait 0.2");
		// Index 3 of espetadaFilledPlaces is set once the rice bowl lands on the plate.
		Assert.True(Find("Dragged Items/Espetada Plate").GetComponent<Plate>().espetadaFilledPlaces[3]);
		Assert.Equal("Rice Bowl", bowl.GetComponent<Image>().sprite.name);   // back empty at the cooker
		Assert.False(bowl.GetComponent<ItemDrag>().enabled);
	}

	[Fact]
	public void The_bin_takes_a_burnt_item_for_its_coins_and_frees_its_grill()
	{
		PlayLevel1();
		// 25.3 s is past the cooking time plus the pick time, so the potato is burnt.
		Run("drag Potato -> Vege Grid 1", "wait 25.3");
		Assert.True(Dragged("Potato").isBurned);
		Run("drag Dragged Items/Potato -> Bin", "wait 1");
		Assert.Null(Find("Dragged Items/Potato"));
		// Binning charges trashedCoins, so the total goes below zero from a start of zero.
		Assert.Equal(-Constants.trashedCoins, Coins);
		Assert.False(GrillOf("Vege Grid 1").isFilled);
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.vegiBurnTotrial, 0));

		Run("drag Steak 1 -> Bin", "wait 0.5");   // raw: the bin does not take it
		Assert.Null(Find("Dragged Items/Steak 1"));
		// The rejected steak leaves the total unchanged.
		Assert.Equal(-Constants.trashedCoins, Coins);
	}

	[Fact]
	public void Tutorial_hints_show_at_their_steps_once_and_their_keys_record_them()
	{
		PlayLevel1();
		bool On(string hint) => Find("Hints/" + hint).activeSelf;
		// Level 1's first-step hints show at once, while the hints for later steps stay hidden
		// until their step.
		Assert.True(On("Plate Hint") && On("Vegetable Hint") && On("Steak Hint"));
		Assert.False(On("Espetada Hint") || On("Vegetable Cook Hint") || On("Bowl Hint"));

		Run("drag Plate -> Tray 1");
		Assert.False(On("Plate Hint"));
		// Each finished hint writes its key, and a later start reads that key to keep the hint
		// hidden.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.platePlaceTotrial, 0));
		Run("drag Potato -> Vege Grid 1");
		Assert.False(On("Vegetable Hint"));
		// 10.2 s is just past the potato's cooking time, when the cook hint appears.
		Run("wait 10.2");
		Assert.True(On("Vegetable Cook Hint"));
		// 15 s more burns the potato, which swaps the cook hint for the burn hint.
		Run("wait 15");
		Assert.False(On("Vegetable Cook Hint"));
		Assert.True(On("Vegetable Burn Hint"));
		Run("drag Dragged Items/Potato -> Bin", "wait 0.1");
		Assert.False(On("Vegetable Burn Hint"));

		// A new start from level 2: the recorded hints stay hidden, the espetada grill's shows.
		PlayerPrefs.SetInt(Constants.currentLevel, 1);
		// Loading scene 1 directly and running one frame restarts the kitchen without going
		// through the menu, and keeps the PlayerPrefs written so far.
		Player.Load(1);
		Player.Frame();
		Run("click Level 2", "click Play");
		Assert.False(On("Plate Hint") || On("Vegetable Hint"));
		Assert.True(On("Steak Hint"));
		Assert.True(On("Espetada Hint"));
		// Tapping a locked espetada grill opens the purchase pop-up, and Not Now closes it. The
		// tap alone records the espetada hint.
		Run("tap Espetada Grill 2", "click Not Now", "wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial, 0));
		Assert.False(On("Espetada Hint"));
	}
}
