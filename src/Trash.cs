using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Steak-house bin. A cooked or burned item, or a plate, that overlaps it opens the lid and arms
/// it; dropped while armed, the item is thrown away for Constants.trashedCoins coins and whatever
/// held it (grill, tray, rice bowl) is freed. The object named "cake plate" never arms it.
/// </summary>
public class Trash : MonoBehaviour {

	public GameManager gameManager;

	public GameObject goldCut;

	public Sprite[] trashLids;

	public bool isTrashTrigger;

	public AudioClip itemPlaceSound;
	public AudioSource itemPlaceSource;
	public bool isSoundOn;

	void Start(){
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	/// <summary>
	/// Items that can be thrown away: cooked or burned food and plates.
	/// </summary>
	bool canBeTrashed(Collider2D other){
		if (other.transform.name == "cake plate") {
			return false;
		}
		ItemSpecifications item = other.GetComponent<ItemSpecifications> ();
		return item.isCooked || item.isBurned || item.isPlate || item.isEspetadaPlate;
	}

	/// <summary>
	/// Opens the lid (trashLids[0]) and arms the bin.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other){
		if (canBeTrashed (other)) {
			transform.GetComponent<Image> ().sprite = trashLids [0];
			isTrashTrigger = true;
		}
	}

	public void OnTriggerExit2D(Collider2D other){
		if (canBeTrashed (other)) {
			transform.GetComponent<Image> ().sprite = trashLids [1];
			isTrashTrigger = false;
		}
	}

	/// <summary>
	/// Hides the red coin-cost text 0.7 s after it appears by zeroing its alpha and stopping the
	/// fade.
	/// </summary>
	IEnumerator Stop(){
		yield return new WaitForSeconds(0.7f);

		goldCut.GetComponent<Text> ().color = new Color (1f, 0, 0, 0);
		goldCut.GetComponent<TransitionAlpha> ().enabled = false;
	}

	/// <summary>
	/// Last check of a drop (GameManager's setTriggerFlag 3). Disarms first, so each charge needs
	/// a fresh trigger enter. Sets setTriggerFlag to 3 for a trashed item; otherwise to 4, and the
	/// item, which nothing else took, goes back to its place.
	/// </summary>
	public void checkIfTriggerThenTrashItem(GameObject trashedItem){

		if (isTrashTrigger == true) {
			isTrashTrigger = false;
			ItemSpecifications item = trashedItem.GetComponent<ItemSpecifications> ();
			if (isSoundOn) {
				itemPlaceSource.PlayOneShot (itemPlaceSound, 1f);
			}
			// The total has no lower bound, so it can go negative.
			int finalCoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
			finalCoins -= Constants.trashedCoins;
			PlayerPrefs.SetInt (Constants.totalCoins, finalCoins);

			gameManager.showCoinsGm ();

			goldCut.SetActive (true);
			goldCut.GetComponent<Text> ().color = new Color (1, 0, 0, 1);
			goldCut.GetComponent<TransitionAlpha> ().enabled = true;
			StartCoroutine ("Stop");

			gameManager.trashItemGM (trashedItem);
			StartCoroutine (waitForDelete (0.5f));

			gameManager.setTriggerFlag = 3;

			// Binning a burnt item by hand completes the same tutorial steps as auto trash.
			if (item.isBurned && item.isVegetable) {
				PlayerPrefs.SetInt (Constants.vegiBurnTotrial, 1);
			}
			if (item.isBurned && item.isSteak) {
				PlayerPrefs.SetInt (Constants.steakBurnTotrial, 1);
			}

			// A plate seated on a tray carries the tray's number as its tag; the tray is freed.
			if ((item.isPlate || item.isEspetadaPlate) && item.isPlacedOnPlate) {
				gameManager.doChangesOnPlateGM (int.Parse (trashedItem.tag));
			}
			// An item taken from a grill frees that grill.
			if (item.isItemOnGrill) {
				item.canDoChangesOnStove = true;
				gameManager.doChangesOnGrillGM (trashedItem);
			}
			// The rice bowl comes back empty to the rice cooker.
			if (item.isBowl) {
				gameManager.ricePlacedShowRiceBowlGM ();
			}

		} else {

			gameManager.setTriggerFlag = 4;
			gameManager.placeItemOnOriginalPlcaeGM (trashedItem);

		}
	}

	IEnumerator waitForDelete(float time){
		yield return new WaitForSeconds(time);
		transform.GetComponent<Image> ().sprite = trashLids [1];
	}

	void Update () {

	}
}
