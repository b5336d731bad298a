/*
 * Plays the fast-food level through GameTest's typed command lines (click, tap, drag A -> B, wait
 * seconds, key) and then reads the state of components found by their paths. EnterKitchen brings
 * each test to a running level 1 from the menu, with chosen prefs in place, so the test can start
 * cooking at once. The checks cover which foods a plate accepts and in what order, what happens to
 * items a plate refuses, cooking and burning times, drink filling and the tutorial hints. All but
 * the tutorial test end by asserting that no exception was caught.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fast-food kitchen's cooking: burger, hot dog, fries, drinks and the tutorial,
/// each played with typed lines from the menu into level 1.
/// </summary>
public class FastFoodCookingTests : GameTest
{
	/// <summary>Menu Play, level 1, the target screen's Play: the level runs. Prefs are set first.</summary>
	void EnterKitchen(params (string key, int value)[] prefs)
	{
		StartGame();
		// Prefs are written after StartGame and before the first click, so they are in place
		// before the level is entered.
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Run("click Play", "wait 1.5", "click Level 1", "wait 2.5", "click Play");
	}

	/// <summary>
	/// Unlocks the lettuce, tomato, cheese and ketchup places and sets TComplete, the key the
	/// tutorial test sees set once the tutorial is done, so these levels start without hints.
	/// </summary>
	static readonly (string, int)[] Toppings =
	{
		("Lettuce Place Purchased Unlocked", 1), ("Tomato Place Purchased Unlocked", 1),
		("Cheese Place Purchased Unlocked", 1), ("Ketchup Place Purchased Unlocked", 1), ("TComplete", 1),
	};

	/// <summary>
	/// Name of the sprite on the Image at that path, which shows whether an item is raw, cooked,
	/// burnt or placed.
	/// </summary>
	string Sprite(string path) => Find(path).GetComponent<Image>().sprite.name;

	[Fact]
	public void Burger_plate_bun_patty_then_up_to_three_toppings_and_a_left_patty_burns()
	{
		EnterKitchen(Toppings);
		// The tomato is dragged before any patty is on the plate, so it must be refused, as the
		// DoesNotContain check shows.
		Run("tap Plate", "tap Burger Bun", "tap Patty", "drag Tomato -> Plates/Burger Slot 1");
		var plate = Find("Plates/Burger Slot 1").GetComponent<PlateFF>();
		Assert.True(plate.isBurgerPlate && plate.isBunPlaced);
		Assert.Equal("B-D", plate.burgerInformations[0]);
		Assert.Equal("Raw Patty", Sprite("Cooking/Patty"));
		Assert.DoesNotContain("T-1", plate.burgerInformations);          // no topping before the meat

		// After 10 s on the grill the patty is moved onto the plate, its second entry becomes P-1
		// and the grill is free again.
		Run("wait 10", "drag Cooking/Patty -> Plates/Burger Slot 1");
		Assert.Equal("P-1", plate.burgerInformations[1]);
		Assert.Equal("Patty In Bun", Sprite("Plates/Burger Slot 1/Patty"));
		Assert.False(Find("Grill 1").GetComponent<GrillFF>().isFilled);

		// A second meat goes back to its grill, where it burns if left.
		Run("tap Counter/Patty", "wait 10", "drag Cooking/Patty -> Plates/Burger Slot 1", "wait 1");
		Assert.Equal("Cooked Patty", Sprite("Dragged Items/Patty"));
		Assert.True(Find("Grill 1").GetComponent<GrillFF>().isFilled);

		// The second tomato is refused because a tomato is already placed, so the plate ends with
		// one each of L-1, T-1 and C-1.
		Run("drag Lettuce -> Plates/Burger Slot 1", "drag Tomato Place/Tomato -> Plates/Burger Slot 1",
			"drag Cheese -> Plates/Burger Slot 1", "drag Tomato Place/Tomato -> Plates/Burger Slot 1", "wait 1");
		Assert.True(plate.isBurgerItemPlaced.All(p => p));
		Assert.Equal(3, plate.burgerInformations.Count(n => n == "L-1" || n == "T-1" || n == "C-1"));
		Assert.Equal(1, plate.burgerInformations.Count(n => n == "T-1"));

		// The refused second patty was left cooked; 15 more seconds turn it burnt.
		Run("wait 15");
		Assert.Equal("Burnt Patty", Sprite("Dragged Items/Patty"));
		Assert.True(Find("Dragged Items/Patty").GetComponent<ItemSpecificationsFF>().isBurned);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void With_no_free_slot_the_tapped_plate_is_gone()
	{
		EnterKitchen(("TComplete", 1));
		// The first four taps fill burger slots 1 and 2 and hot-dog slots 1 and 2; the fifth finds
		// no open slot and leaves nothing under Cooking.
		Run("tap Plate", "tap Plate", "tap Plate", "tap Plate", "tap Plate", "wait 0.5");
		// Burger slots 1, 2 and hot-dog slots 1, 2 are open; slot 3 of each is still locked.
		var placements = Find("Plate Slots").GetComponent<PlateManagerFF>().plates.Select(p => p.GetComponent<PlatePlacementFF>()).ToList();
		Assert.Equal(new[] { true, true, true, true, true, true }, placements.Select(p => p.isPlatePlaced));
		// Placements are listed burger 1 to 3 then hot dog 1 to 3, so slot 3 of each type has no
		// plate.
		Assert.Equal(new[] { true, true, false, true, true, false }, placements.Select(p => p.plateForServeOrder != null));
		Assert.Equal(0, Find("Cooking").transform.childCount);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Hot_dog_bun_sausage_then_ketchup_only_after_the_sausage()
	{
		EnterKitchen(Toppings);
		// Two taps fill the burger slots, so the third plate lands on Hot Dog Slot 1; ketchup is
		// then tried before the sausage is on it.
		Run("tap Plate", "tap Plate", "tap Plate", "tap Hot Dog Bun", "tap Sausage", "wait 1",
			"drag Ketchup -> Plates/Hot Dog Slot 1", "wait 1");
		var plate = Find("Plates/Hot Dog Slot 1").GetComponent<PlateFF>();
		Assert.True(plate.isHotDogPlate && plate.isBunPlaced);
		Assert.Equal("hot Dog Item", plate.hotDogInformations[3]);           // ketchup went back
		Assert.Equal(0, Find("Dragged Items").transform.childCount);

		// The sausage has cooked 10 s in all (1 + 9) before it goes onto the bun, and only then is
		// the ketchup accepted.
		Run("wait 9", "drag Cooking/Sausage -> Plates/Hot Dog Slot 1", "drag Ketchup -> Plates/Hot Dog Slot 1", "wait 1");
		Assert.Equal(new[] { "B-H", "S-1", "B-F", "K-1" }, plate.hotDogInformations);
		Assert.Equal("Sausage In Bun", Sprite("Plates/Hot Dog Slot 1/Sausage"));
		Assert.Equal("Ketchup On Hot Dog", Sprite("Plates/Hot Dog Slot 1/Ketchup(Clone)"));
		Assert.Equal(0, Find("Dragged Items").transform.childCount);          // the bottle copy is gone
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Fries_cook_in_their_time_a_second_tap_does_nothing_and_they_can_be_dragged()
	{
		EnterKitchen(("TComplete", 1));
		var fryer = Find("Fryer").GetComponent<FriesFF>();
		var fries = Find("Fryer/Fries").GetComponent<ItemDragFF>();
		Run("tap Fryer");
		Assert.True(fryer.isCooking);
		// The second tap at 5 s must not restart the fryer: the waits add up to the fries' cooking
		// time plus 0.2 s from the first tap, and they are cooked then only if the timer kept
		// running.
		Run("wait 5", "tap Fryer", $"wait {Constants.cookingfTimeOfFries - 5 + 0.2f}");
		Assert.Equal("Cooked Fries", Sprite("Fryer/Fries"));
		Assert.True(fries.isMoveable);
		Assert.False(Find("GameManager").GetComponent<FFGameManager>().canCookFriesGM());

		// Bin is not where the fries land, so the dragged copy goes back and is removed half a
		// second later.
		var lines = Run("drag Fryer/Fries -> Bin");
		Assert.DoesNotContain(lines, l => l.Contains("can not be dragged"));
		Assert.Equal("Fries", Find("Dragged Items").transform.GetChild(0).name);  // a copy is dragged
		Run("wait 0.5");
		Assert.Equal(0, Find("Dragged Items").transform.childCount);              // landed nowhere: back and gone
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Each_open_glass_fills_in_its_time_and_can_then_be_dragged()
	{
		StartGame();
		PlayerPrefs.SetInt("Glass 1 Place Purchased Unlocked", 1);
		// The scene has run about 0.1 s, so the next wait brings it to about 0.4 s short of the
		// filling time and the one after to 0.3 s past it.
		Run("click Play", "wait 1.1");                                   // the kitchen scene loads at 1 s
		var glass = Find("Glass 1").GetComponent<ItemDragFF>();
		Assert.False(glass.isMoveable);
		Assert.Equal(0f, Find("Drink Machine 1/Fill").GetComponent<Image>().fillAmount);
		Assert.True(Find("Drink Machine 1").activeSelf);
		Assert.False(Find("Drink Machine 2").activeSelf);                 // Glass 2 is still locked
		Run($"wait {Constants.glassFillingTime - 0.5f}");
		Assert.False(glass.isMoveable);
		Run("wait 0.7");
		Assert.True(glass.isMoveable);
		// Compared to 3 decimal places, since the fill level is built from frame times.
		Assert.Equal(1f, Find("Drink Machine 1/Fill").GetComponent<Image>().fillAmount, 3);

		// The full glass is carried into level 1 and can be dragged there.
		Run("click Level 1", "wait 2.5", "click Play", "drag Glass 1 -> Bin");
		Assert.Equal("Glass 1", Find("Dragged Items").transform.GetChild(0).name);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Tutorial_hints_follow_the_steps_and_the_fryer_guide_goes_for_good()
	{
		// No prefs are set, so the tutorial is on and its hints start at the plate.
		EnterKitchen();
		bool Shown(string hint) => Find(hint + "/Hand").activeSelf;
		Assert.True(Shown("Plate Hint"));
		Assert.False(Shown("Burger Hint"));
		Assert.True(Find("Guide").activeSelf);

		Run("tap Plate");
		Assert.False(Shown("Plate Hint"));
		Assert.True(Shown("Burger Hint"));
		Run("tap Burger Bun");
		Assert.False(Shown("Burger Hint"));
		Assert.True(Find("Patty Hand").activeSelf);
		Run("tap Patty", "tap Sausage");
		Assert.False(Find("Patty Hand").activeSelf);
		Assert.False(Shown("Patty Hint"));
		Assert.False(Shown("Sausage Hint"));

		Run("tap Fryer");
		Assert.False(Find("Fryer Hint").activeSelf);
		Run("wait 2");
		Assert.False(Find("Guide").activeSelf);
		// Each finished step and TComplete are kept in PlayerPrefs, which is why a second entry
		// into the level shows no hint.
		foreach (var key in new[] { Constants.tappedOnPlate, Constants.tappedOnPatty, Constants.tappedOnSausage, Constants.tappedOnFryer, "TComplete" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));

		// Back to the menu and into level 1 again: no hint, no guide.
		Run("key Escape", "wait 0.2", "click Play", "wait 1.5", "click Level 1", "wait 2.5", "click Play");
		Assert.False(Shown("Plate Hint"));
		Assert.False(Shown("Patty Hint"));
		Assert.False(Find("Fryer Hint").activeSelf);
		Assert.False(Find("Guide").activeSelf);
	}
}
