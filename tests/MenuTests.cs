/*
 * Drives the main menu through GameTest. Each test starts a fresh engine, feeds typed clicks, keys
 * and waits through Run, and then checks objects found by name, animation clips, PlayerPrefs
 * values and the printed output lines. Scene loads, audio, ads, analytics and opened links are
 * seen only through the text lines the engine prints, so assertions match on line prefixes or
 * substrings. The settings test runs two starts against one temporary prefs file to show that
 * choices survive a restart. It then sets PlayerPrefs.FilePath back to null, so later tests start
 * in memory again.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu (scene 0): one test per job of the start and the menu.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Find returns null when nothing matches, so a missing object fails here with an exception
	/// rather than with an assertion.
	/// </summary>
	Animation Anim(string name) => Find(name).GetComponent<Animation>();
	/// <summary>
	/// The sprite name is what the tests compare to tell an on icon from an off icon.
	/// </summary>
	string Icon(string name) => Find(name).GetComponent<Image>().sprite.name;

	[Fact]
	public void Play_plays_the_loading_transition_and_loads_scene_1_a_second_later()
	{
		StartGame();
		Run("click Play");
		Assert.True(Find("Loading Screen").activeSelf);
		// Both doors must report "forward" as their played transition right after the click,
		// before any time has passed.
		Assert.All(new[] { "Left Door", "Right Door" }, d => Assert.Equal("forward", Find(d).GetComponent<TransitionMove>().played));
		// Half a second in, the scene is still 0. The load happens only after the full second, so
		// the next wait, reaching 1.5 s in total, crosses it.
		Run("wait 0.5");
		Assert.Equal(0, Player.SceneIndex);
		Run("wait 1");
		Assert.Equal(1, Player.SceneIndex);
		// The loading screen belongs to scene 0, so after the load it is gone rather than just
		// inactive.
		Assert.Null(Find("Loading Screen"));
	}

	[Fact]
	public void Store_pops_up_and_down_and_its_pop_up_opens_and_closes()
	{
		StartGame();
		Run("click Store");
		Assert.True(Find("Store Panel").activeSelf);
		Assert.True(Anim("Store Dialogue").IsPlaying("store pop up"));
		// Waiting a second lets the pop-up clip finish before Close Store starts the pop-down
		// clip.
		Run("wait 1", "click Close Store");
		Assert.True(Anim("Store Dialogue").IsPlaying("store pop down"));
		Run("click Open Store Pop Up");
		Assert.True(Find("Store Pop Up").activeSelf);
		Run("click Close Store Pop Up");
		Assert.False(Find("Store Pop Up").activeSelf);
	}

	[Fact]
	public void Settings_toggle_sound_and_music_and_a_new_start_keeps_them()
	{
		// A real temp file, unlike StartGame's in-memory prefs, lets the second Commands.Start
		// read back what the first start saved.
		string prefs = Path.GetTempFileName();
		try
		{
			Commands.Start(false, prefs);
			Run("click Settings");
			Assert.True(Anim("Settings Dialogue").IsPlaying("Settings Pop up"));
			Run("click Sound", "click Music");
			// Toggling each setting once from its default writes 0 to both keys.
			Assert.Equal((0, 0), (PlayerPrefs.GetInt("SoundSource"), PlayerPrefs.GetInt("MusicSource")));
			Assert.Equal(("Sound Off", "Music Off"), (Icon("Sound"), Icon("Music")));
			Assert.True(Printed("audio: Music Source stops Main Menu Music"));
			Run("click About Us");
			Assert.True(Find("About Us Page").activeSelf);
			Run("click Close About Us", "click Close Settings");
			Assert.False(Find("About Us Page").activeSelf);
			Assert.True(Anim("Settings Dialogue").IsPlaying("Settings Pop down"));

			// Cleared so that the Printed checks below see only the lines from the second start.
			Output.Clear();
			Commands.Start(false, prefs);
			// With music saved as off, the new start must not play the menu music.
			Assert.False(Printed("plays Main Menu Music"));
			Assert.Equal(("Sound Off", "Music Off"), (Icon("Sound"), Icon("Music")));
			Run("click Settings", "click Sound", "click Music");
			Assert.Equal((1, 1), (PlayerPrefs.GetInt("SoundSource"), PlayerPrefs.GetInt("MusicSource")));
			Assert.Equal(("Sound On", "Music On"), (Icon("Sound"), Icon("Music")));
			Assert.True(Printed("audio: Music Source plays Main Menu Music"));
		}
		finally { PlayerPrefs.FilePath = null; File.Delete(prefs); }
	}

	[Fact]
	public void Links_print_the_address_opened()
	{
		StartGame();
		// Rate Us is on the menu and the other four links are behind Settings, so Settings is
		// clicked first. That click prints no url line, which leaves five url lines from six
		// clicks.
		var lines = Run("click Rate Us", "click Settings", "click More Apps", "click Facebook", "click Twitter", "click YouTube");
		var urls = lines.Where(l => l.StartsWith("application: open url ")).ToList();
		Assert.Equal(5, urls.Count);
		Assert.All(new[] { "play.google.com/store/apps/details", "play.google.com/store/apps/dev", "facebook.com", "twitter.com", "youtube.com" },
			u => Assert.Contains(urls, l => l.Contains(u)));
	}

	[Fact]
	public void Quit_pop_up_shows_an_interstitial_unless_ads_are_removed_and_yes_quits()
	{
		StartGame();
		// Both the Quit click and the Escape key are sent before the checks, and only one
		// interstitial line is allowed for the two of them.
		Run("click Quit", "key Escape");
		Assert.True(Find("Quit Pop Up").activeSelf);
		Assert.False(Find("Smoke").activeSelf);
		Assert.Single(Output, l => l.StartsWith("ad: interstitial shown"));
		Run("click No");
		Assert.False(Find("Quit Pop Up").activeSelf);
		Assert.True(Find("Smoke").activeSelf);
		// With RemoveAds set, the next Escape opens the pop-up but adds no ad line, so the count
		// of lines starting with "ad:" stays at one.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Run("key Escape");
		Assert.True(Find("Quit Pop Up").activeSelf);
		Assert.Single(Output, l => l.StartsWith("ad:"));
		Run("click Yes");
		// Yes ends the app, which shows through Player.HasQuit rather than through a printed line.
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void Starting_the_menu_prints_the_analytics_session_and_screen()
	{
		// Commands.Start is used instead of StartGame, because StartGame clears the output and
		// would drop these first two lines.
		Commands.Start(false);
		Assert.Equal(new[] { "analytics: session started", "analytics: screen MainMenu" }, Output.Take(2));
	}
}
