using UnityEngine;

/// <summary>
/// Shows the steak-house first-time hints. Each hint is an object of its own (not a child of a
/// draggable item, whose drag copies it only while it has no children). A hint shows when
/// GameManager reaches its step while its tutorial key in PlayerPrefs is still 0, and hides once
/// the key turns 1. The keys are written where the step is done: PlatePlacement (plate placed),
/// Grill (vegetable or steak put on a grill, burnt item auto trashed), Plate (cooked vegetable or
/// steak put on the plate), Trash (burnt item binned), Bowl (rice cooker tapped) and UnlockThings
/// (espetada grill tapped).
/// </summary>
public class Totorial : MonoBehaviour
{
	public GameObject					platePlaceHint;
	public GameObject					vegiHint;
	public GameObject					steakHint;
	public GameObject					vegiCookHint;
	public GameObject					steakCookHint;
	public GameObject					vegiBurnHint;
	public GameObject					steakBurnHint;
	public GameObject					bowlHint;
	public GameObject					espetadaHint;

	/// <summary>
	/// Every hint starts hidden. Awake runs before any Start, so a hint that GameManager.Start
	/// shows (the bowl's, through the unlocks) is not hidden again here.
	/// </summary>
	void Awake()
	{
		platePlaceHint.SetActive(false);
		vegiHint.SetActive(false);
		steakHint.SetActive(false);
		vegiCookHint.SetActive(false);
		steakCookHint.SetActive(false);
		vegiBurnHint.SetActive(false);
		steakBurnHint.SetActive(false);
		bowlHint.SetActive(false);
		espetadaHint.SetActive(false);
	}

	void showHintIfNotDone(GameObject hint, string key)
	{
		if(PlayerPrefs.GetInt(key, 0) == 0)
			hint.SetActive(true);
	}

	void hideHintIfDone(GameObject hint, string key)
	{
		if(hint.activeSelf && PlayerPrefs.GetInt(key, 0) == 1)
			hint.SetActive(false);
	}

	/// <summary>
	/// At the start of a level: place the plate on the tray, and put a vegetable and a steak on
	/// their grills.
	/// </summary>
	public void platePlaceTot()
	{
		showHintIfNotDone(platePlaceHint, Constants.platePlaceTotrial);
		showHintIfNotDone(vegiHint, Constants.vegiTotrial);
		showHintIfNotDone(steakHint, Constants.steakTotrial);
	}

	/// <summary>
	/// From the second level: tap the espetada grill.
	/// </summary>
	public void tapOnEspitadeGrill()
	{
		showHintIfNotDone(espetadaHint, Constants.tapOnEspetadaTotrial);
	}

	/// <summary>
	/// A vegetable is cooked: put it on the plate.
	/// </summary>
	public void startCookVegiTot()
	{
		showHintIfNotDone(vegiCookHint, Constants.vegiCookTotrial);
	}

	/// <summary>
	/// A steak is cooked: put it on the plate.
	/// </summary>
	public void startCookSteakTot()
	{
		showHintIfNotDone(steakCookHint, Constants.steakCookTotrial);
	}

	/// <summary>
	/// A vegetable burnt: the cooking hint gives way to binning it.
	/// </summary>
	public void startTrashVegiTot()
	{
		vegiCookHint.SetActive(false);
		showHintIfNotDone(vegiBurnHint, Constants.vegiBurnTotrial);
	}

	/// <summary>
	/// A steak burnt: the cooking hint gives way to binning it.
	/// </summary>
	public void startTrashSteakTot()
	{
		steakCookHint.SetActive(false);
		showHintIfNotDone(steakBurnHint, Constants.steakBurnTotrial);
	}

	/// <summary>
	/// The rice bowl is unlocked: tap the rice cooker to fill the bowl.
	/// </summary>
	public void startTotorialOfBowl()
	{
		showHintIfNotDone(bowlHint, Constants.riceFillTotrial);
	}

	void Update()
	{
		hideHintIfDone(platePlaceHint, Constants.platePlaceTotrial);
		hideHintIfDone(vegiHint, Constants.vegiTotrial);
		hideHintIfDone(steakHint, Constants.steakTotrial);
		hideHintIfDone(vegiCookHint, Constants.vegiCookTotrial);
		hideHintIfDone(steakCookHint, Constants.steakCookTotrial);
		hideHintIfDone(vegiBurnHint, Constants.vegiBurnTotrial);
		hideHintIfDone(steakBurnHint, Constants.steakBurnTotrial);
		hideHintIfDone(bowlHint, Constants.riceFillTotrial);
		hideHintIfDone(espetadaHint, Constants.tapOnEspetadaTotrial);
	}
}
