/*
 * These tests drive the game through typed command lines passed to Run, then read the scene
 * objects found by path, PlayerPrefs and the captured exceptions. They cover which levels the
 * level select opens, when customers arrive and leave, and what the back key does. Each test calls
 * StartGame before ToKitchen, because ToKitchen expects the menu scene to be loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fast-food level select, customers who come with orders, and the back key.</summary>
public class FastFoodLevelTests : GameTest
{
	/// <summary>Default build, menu's Play, into the kitchen.</summary>
	void ToKitchen()
	{
		// One second is enough for the kitchen scene to load. The assertion stops the test at once
		// if scene 1 did not come up.
		Run("click Play", "wait 1");
		Assert.Equal(1, Player.SceneIndex);
	}

	string Text(string path) => Find(path).GetComponent<Text>().text;
	/// <summary>
	/// Slots are zero-based here but one-based in the scene, so slot 0 finds "Order 1".
	/// </summary>
	GameObject Order(int slot) => Find("Order " + (slot + 1));
	/// <summary>
	/// Returns four flags, with slot 0 first.
	/// </summary>
	bool[] OrdersActive() => Enumerable.Range(0, 4).Select(i => Order(i).activeSelf).ToArray();

	[Fact]
	public void Level_1_opens_first_shows_its_target_and_plays_and_saved_progress_opens_more()
	{
		StartGame();
		ToKitchen();
		Assert.True(Find("Level 1").GetComponent<Button>().enabled);
		Assert.False(Find("Level 2").GetComponent<Button>().enabled);
		Run("click Level Selection/Home");
		Assert.Equal(0, Player.SceneIndex);

		// With currentLevelFF at 2, Levels 1 to 3 open and Level 4 stays locked. The star keys
		// count from 0, so levelFF0 belongs to Level 1.
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		PlayerPrefs.SetInt("levelFF0AchievedStars", 3);
		PlayerPrefs.SetInt("levelFF1AchievedStars", 1);
		ToKitchen();
		Assert.All(new[] { 1, 2, 3 }, n => Assert.True(Find("Level " + n).GetComponent<Button>().enabled));
		Assert.False(Find("Level 4").GetComponent<Button>().enabled);
		Assert.True(Find("Level 1/Star 3").GetComponent<Image>().enabled);
		Assert.True(Find("Level 2/Star 1").GetComponent<Image>().enabled);
		Assert.False(Find("Level 2/Star 2").GetComponent<Image>().enabled);

		Run("click Level 1", "wait 2");
		Assert.Equal("LEVEL: 1", Text("Target Screen/Level Text"));
		Assert.Equal("3", Text("Target Screen/Target Customers/Customers Text"));
		Assert.Equal("30", Text("Minimum Earning/Earning Text"));
		Run("click Play", "wait 2.5");
		Assert.False(Find("Target").activeSelf);
		Assert.Equal("1:", Text("HUD/Clock/Minutes"));
		Assert.Equal("57", Text("HUD/Clock/Seconds"));
		Assert.Equal("/3", Text("HUD/Customers/Total"));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Customers_come_at_5_20_25_30_s_the_next_takes_a_timed_out_slot_and_time_up_ends_all()
	{
		StartGame();
		PlayerPrefs.SetInt(Constants.currentLevelFF, 6);   // level 7: 5 customers, 2 minutes
		ToKitchen();
		Run("click Level 7", "wait 2", "click Play", "wait 4.9");
		// The timing is counted from Play: at 4.9 s no customer has come, and at 5.1 s the first
		// one has.
		Assert.Equal(new[] { false, false, false, false }, OrdersActive());
		Run("wait 0.2");
		Assert.Equal(new[] { true, false, false, false }, OrdersActive());
		Run("wait 0.5");   // its Open clip shows the bubble
		var first = Order(0).GetComponent<OrderFF>();
		var wanted = first.burgerDataInfo.Concat(first.hotDogDataInfo).ToList();
		// Both sides are sorted before comparing, so only the set of parts matters and not their
		// order in the bubble.
		var shown = Order(0).GetComponentsInChildren<Image>().Where(i => i.name.Contains("Part")).Select(i => i.sprite.name);
		Assert.NotEmpty(wanted);
		Assert.Equal(wanted.OrderBy(s => s), shown.OrderBy(s => s));
		Assert.Equal("0", Order(0).GetComponent<Image>().sprite.name);
		// Time since Play is 4.9 + 0.2 + 0.5 + 14.5 = 20.1 s, just past the second customer's 20
		// s. The next two waits reach 25.1 s and 30.1 s.
		Run("wait 14.5");
		Assert.Equal(new[] { true, true, false, false }, OrdersActive());
		Run("wait 5");
		Assert.Equal(new[] { true, true, true, false }, OrdersActive());
		Run("wait 5");
		Assert.Equal(new[] { true, true, true, true }, OrdersActive());

		Run("wait 60");   // 90 s: the first order (at most 80 s) has left, the fifth customer took a slot
		Assert.True(Printed("plays Customer Leaves"));
		// customerNumber counts from 0, so 4 is the fifth customer.
		Assert.Contains(Enumerable.Range(0, 4), i => Order(i).activeSelf && Order(i).GetComponent<OrderFF>().customerNumber == 4);

		// This makes 125 s since Play, which is past the two-minute level clock.
		Run("wait 35");   // the level clock reached 0: every order ends
		Assert.Equal(new[] { false, false, false, false }, OrdersActive());
		Assert.True(Find("Level Fail Dialogue").activeSelf);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void Escape_goes_to_scene_0_with_an_interstitial_unless_ads_are_removed_and_starts_time_again()
	{
		StartGame();
		ToKitchen();
		Assert.Contains(Run("key Escape"), l => l.Contains("ad: interstitial shown"));
		Assert.Equal(0, Player.SceneIndex);

		PlayerPrefs.SetInt("RemoveAds", 1);
		ToKitchen();
		Assert.DoesNotContain(Run("key Escape"), l => l.Contains("interstitial"));
		Assert.Equal(0, Player.SceneIndex);

		// While paused, time is stopped: the back key starts it again, so the menu's Play works.
		ToKitchen();
		// The pause stops time, so the Escape key must set it running again for the next ToKitchen
		// to succeed.
		Run("click Level 1", "wait 2", "click Play", "wait 1", "click Pause", "wait 2", "key Escape");
		Assert.Equal(0, Player.SceneIndex);
		ToKitchen();
	}
}
