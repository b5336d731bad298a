using UnityEngine;
using UnityEngine.UI;
using static Build;

// Scene 0, the main menu, as the Inspector would have set it: MainMenu and SettingsGame and the
// objects they read. Layout of what the scripts reach by index:
//   Settings Panel: child 0 the dialogue, child 1 the About Us page (SettingsGame).
//   Settings Dialogue: child 2 the sound icon, child 3 the music icon (SettingsGame).
//   Loading Screen: children 0 and 1 carry a TransitionMove (MainMenu.clickOnPlay).
public static class MenuScene
{
	public static void Build()
	{
		var analytics = Add<GoogleAnalyticsV4>(Obj("GoogleAnalyticsV4"));
		var music = Audio("Music Source", null, "Main Menu Music");
		var sound = Audio("Sound Source", null);

		var manager = Obj("Main Menu");
		var menu = Add<MainMenu>(manager);
		var settings = Add<SettingsGame>(manager);

		var canvas = Obj("Canvas");
		var play = Btn("Play", canvas, menu.clickOnPlay).gameObject;
		Anim(play, "Play Button");
		Btn("Store", canvas, menu.clickOnStoreButton);
		Btn("Settings", canvas, settings.clickOnSettingsButton);
		Btn("Rate Us", canvas, menu.RateUs);
		Btn("Quit", canvas, menu.OnQuitButtonClicked);
		Btn("Open Store Pop Up", canvas, menu.OnStoreButtonClicked);
		var smoke = Obj("Smoke", canvas);

		// The store: its container is shown on open, the panel pops up and down by its clips.
		var storePanel = Obj("Store Panel", canvas, active: false);
		var store = Img("Store Dialogue", storePanel).gameObject;
		Anim(store, "store pop up", "store pop down");
		Btn("Close Store", store, menu.clickOnCrossbutton);

		var storePopUp = Obj("Store Pop Up", canvas, active: false);
		Btn("Close Store Pop Up", storePopUp, menu.OnStoreButtonCloseClicked);

		// The settings: the dialogue (close, About Us, sound icon, music icon, links) and the About Us page.
		var settingsPanel = Obj("Settings Panel", canvas, active: false);
		var dialogue = Img("Settings Dialogue", settingsPanel).gameObject;
		Anim(dialogue, "Settings Pop up", "Settings Pop down");
		Btn("Close Settings", dialogue, settings.clickOnCross);
		Btn("About Us", dialogue, settings.clickOnAboutUs);
		Btn("Sound", dialogue, settings.toogleSound);
		Btn("Music", dialogue, settings.toogleMusic);
		Btn("More Apps", dialogue, settings.clickOnMoreApp);
		Btn("Facebook", dialogue, settings.clickOnFbButton);
		Btn("Twitter", dialogue, settings.clickOnTwitterButton);
		Btn("YouTube", dialogue, settings.clickOnYoutubeButton);
		var aboutUs = Img("About Us Page", settingsPanel).gameObject;
		aboutUs.SetActive(false);
		Btn("Close About Us", aboutUs, settings.clickOnCrossOfAboutUsPage);

		var quitPopUp = Obj("Quit Pop Up", canvas, active: false);
		Btn("Yes", quitPopUp, menu.YesQuit);
		Btn("No", quitPopUp, menu.NoQuit);

		// Two doors slide in over the menu before scene 1 loads.
		var loading = Obj("Loading Screen", canvas, active: false);
		Add<TransitionMove>(Img("Left Door", loading).gameObject);
		Add<TransitionMove>(Img("Right Door", loading).gameObject);

		menu.play = play;
		menu.store = store;
		menu.playSound = Resources.Load<AudioClip>("Play Click");
		menu.playSource = sound;
		menu.MMSource = music;
		menu.loadingScreen = loading;
		menu.quitPopUp = quitPopUp;
		menu.smokeParticle = smoke;
		menu.storePopUp = storePopUp;
		menu.googleAnalytics = analytics;

		settings.mainMenu = menu;
		settings.settingsDialogue = dialogue;
		settings.musicSoundImages = new[] { new Sprite("Sound On"), new Sprite("Sound Off"), new Sprite("Music On"), new Sprite("Music Off") };
		settings.popUp = Resources.Load<AudioClip>("Pop Up");
		settings.popDown = Resources.Load<AudioClip>("Pop Down");
		settings.buttonSound = Resources.Load<AudioClip>("Button Click");
		settings.buttonSource = sound;
	}
}
