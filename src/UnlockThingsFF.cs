/*
 * Drives one lockable shop item (a generic item, a hot dog plate or a burger plate) whose progress
 * lives in PlayerPrefs keys built from the GameObject's name plus a suffix. unlockItem or
 * unlockPlates sets the "Available" key, and on first unlock plays a sound and starts a delayed
 * coroutine that shows a hint hand and a text animation, then loops the hand sprite. A click on an
 * available, unpurchased item opens the manager's purchase dialogue with price text and stops the
 * hand loop via totrialOff. unlockItemsAfterPurchase later reads the "Purchased Unlocked" key and
 * reshapes the children for the item's price tier, so the code depends on a fixed child index
 * layout per tier.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnlockThingsFF : MonoBehaviour,IPointerClickHandler {

	/// <summary>
	/// Shared manager: supplies the purchase dialogue and receives the clicked item's name, drink
	/// refills and random number requests.
	/// </summary>
	public UnlockThingsManagerFF unlockThingsManagerFF;
	/// <summary>
	/// Only the target of tweens to scale (1,1,1) over 0.8 seconds; their completion callbacks pace
	/// the hand sprite swaps.
	/// </summary>
	public GameObject dumy; 
	public bool plates;

	/// <summary>
	/// HideInInspector applies only to price40; the other price flags stay visible in the
	/// Inspector.
	/// </summary>
	[HideInInspector]
	public bool price40;
	public bool price50;
	public bool price60;
	public bool price100;
	public bool isPurchased;

	/// <summary>
	/// The hint loop swaps between indices 0 and 1, so at least two sprites are needed.
	/// </summary>
	public Sprite[] hands;

	public int randomNumberForOrder;

	public AudioClip popUpSound;

	public AudioClip itemUnlockSound;

	public AudioClip itemAppear;

	public AudioSource	popUpSource;

	public bool isSoundOn;
	/// <summary>
	/// Set to true by any price branch in OnPointerClick; each hint loop step checks it and ends
	/// the chain.
	/// </summary>
	public bool totrialOff;

	// Use this for initialization
	void Start () 
	{
		// Default 1 means sound counts as on when the key was never written; the result is read
		// only here, in Start.
		int checkSoundKey = PlayerPrefs.GetInt (Constants.soundSource,1);

		if (checkSoundKey == 1) {// Sound is on

			isSoundOn = true;

		} else { // sound is off

			isSoundOn = false;
		}

	}
		
	/// <summary>
	/// The "Animation PlayedFF" key makes the sound and animation one-time per object name, while
	/// "Available" is written on every call.
	/// </summary>
	public void unlockItem()
	{
		if (PlayerPrefs.GetInt (transform.name + " Animation PlayedFF", 0) == 0)
		{
			if (isSoundOn == true) {

				popUpSource.PlayOneShot (itemUnlockSound, 1);
			}

			PlayerPrefs.SetInt (transform.name + " Animation PlayedFF", 1);

			// The coroutine waits 1 second before showing the hint children.
			StartCoroutine (runUnlockItemAnimation (1));
		}

		PlayerPrefs.SetInt (transform.name + " Available", 1);
	}

	/// <summary>
	/// Needs a PlatePlacementFF component. If neither plate flag is true, no key is written, not
	/// even "Available".
	/// </summary>
	public void unlockPlates()
	{
		checkAchievementunlocked ();
		if (transform.GetComponent<PlatePlacementFF> ().isHotDogPlate == true) {

			if (PlayerPrefs.GetInt (transform.name + " Animation PlayedFF", 0) == 0)
			{

				if (isSoundOn == true) {

					popUpSource.PlayOneShot (itemUnlockSound, 1);
				}

				PlayerPrefs.SetInt (transform.name + " Animation PlayedFF", 1);

				StartCoroutine (runHotDogPlateItemAnimation (1));
			}

			PlayerPrefs.SetInt (transform.name + " Available", 1);
		} else {

			if (transform.GetComponent<PlatePlacementFF> ().isBugerPlate == true) {

				if (PlayerPrefs.GetInt (transform.name + " Animation PlayedFF", 0) == 0)
				{

					if (isSoundOn == true) {

						popUpSource.PlayOneShot (itemUnlockSound, 1);
					}

					PlayerPrefs.SetInt (transform.name + " Animation PlayedFF", 1);

					StartCoroutine (runBurgerPlateItemAnimation (1));
				}
					

				PlayerPrefs.SetInt (transform.name + " Available", 1);

			}
		}


	}

	/// <summary>
	/// Logs only when all 17 keys read 1; a key never written reads 0 and blocks it.
	/// </summary>
	public void checkAchievementunlocked()
	{
		if (
			PlayerPrefs.GetInt ("Vege Grid 3 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak Grid 3 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak Grid 4 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak Grid 5 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak Grid 6 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Espetada Grill 2 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Espetada Grill 3 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Glass 1 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Glass 2 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Rice Bowl Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("BBQ Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Potato Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Brocoly Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Corn Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Capsicum Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak 1 Unlocked", 0) == 1 &&
			PlayerPrefs.GetInt ("Steak 2 Unlocked", 0) == 1 
		)
		{

			Debug.Log ("Achievemnt 6 unlocked");
		}
	}

	/// <summary>
	/// Does nothing unless "Purchased Unlocked" is 1. Tiers are tested in the order 100, 60, 40,
	/// 50, so the first true flag wins if several are set.
	/// </summary>
	public void unlockItemsAfterPurchase()
	{
		if(price100 == true  &&  PlayerPrefs.GetInt (transform.name + " Purchased Unlocked", 0) == 1)
		{
			isPurchased = true;

			// Needs a GrillFF component. Child 1 is hidden and its Image destroyed.
			transform.GetComponent<GrillFF> ().isFilled = false;
			
			transform.GetChild (1).gameObject.SetActive (false);

			Destroy (transform.GetChild (1).GetComponent<Image> ());
		}
		else if(price60 == true && PlayerPrefs.GetInt (transform.name + " Purchased Unlocked", 0) == 1)
		{
			// Hot dog plates use child 4 and burger plates child 6. If neither flag is set,
			// isPurchased stays false.
			if (transform.GetComponent<PlatePlacementFF> ().isHotDogPlate == true) {

				transform.GetComponent<PlatePlacementFF> ().isPlatePlaced = false;

				transform.GetComponent<Image> ().enabled = false;

				Destroy (transform.GetChild (4).GetComponent<Image> ());

				isPurchased = true;
			} else if (transform.GetComponent<PlatePlacementFF> ().isBugerPlate == true) {

				transform.GetComponent<PlatePlacementFF> ().isPlatePlaced = false;

				transform.GetComponent<Image> ().enabled = false;

				Destroy (transform.GetChild (6).GetComponent<Image> ());

				isPurchased = true;
			}
		}
		else if(price40 == true  &&  PlayerPrefs.GetInt (transform.name + " Purchased Unlocked", 0) == 1)
		{
			// Child 0 is hidden and its Image disabled, then child 1 loses its Image and the
			// manager is asked for a random number.
			transform.GetChild (0).gameObject.SetActive (false);

			transform.GetChild (0).GetComponent<Image> ().color = new Color (255, 255, 255, 255);

			transform.GetChild (0).GetComponent<Image> ().enabled = false;

			Destroy (transform.GetChild (1).GetComponent<Image> ());

			unlockThingsManagerFF.assignRandomnumberToGameManager ();

			isPurchased = true;

		}
		else if(price50 == true  &&  PlayerPrefs.GetInt (transform.name + " Purchased Unlocked", 0) == 1)
		{
			// Re-enables dragging on child 0; its tint and coin animation show the item.
			transform.GetChild (0).GetComponent<Image> ().color = new Color (255, 255, 255, 255);

			transform.GetChild (0).GetComponent<ItemDragFF>().enabled = true;

			if (transform.GetChild (0).GetComponent<ItemSpecificationsFF> ().isColdDrink == true) {

				// Child 0's tag must be a numeric string; Int32.Parse throws FormatException
				// otherwise.
				unlockThingsManagerFF.fillGlass (System.Int32.Parse(transform.GetChild (0).tag));
			}

			unlockThingsManagerFF.assignRandomnumberToGameManager ();

			Destroy (transform.GetChild (1).GetComponent<Image> ());

			// runAnimation plays at most once per object name because of its own PlayerPrefs key.
			runAnimation ();

			isPurchased = true;
		}


	}

	/// <summary>
	/// Child 0 needs an Animation holding a clip named "Coin Bar"; the indexer's state name is the
	/// clip name played.
	/// </summary>
	public void runAnimation()
	{
		if (PlayerPrefs.GetInt (this.transform.name + " Purchased Unlocked Animation Played", 0) == 0) 
		{
			Animation anim = transform.GetChild (0).GetComponent<Animation> ();

			string animationName = anim ["Coin Bar"].name;

			anim.Play (animationName);

			if (isSoundOn == true) {

				popUpSource.PlayOneShot (itemAppear, 1);
			}

			PlayerPrefs.SetInt (this.transform.name + " Purchased Unlocked Animation Played", 1);
		}
	}

	/// <summary>
	/// Example: after unlockItem sets "Available" to 1 and before purchase, a click opens the
	/// dialogue; once "Purchased Unlocked" is 1, clicks do nothing. Branches are tested in the
	/// order 50, 60, 100, 40, which differs from unlockItemsAfterPurchase.
	/// </summary>
	public void OnPointerClick(PointerEventData eventSystems)
	{
		if (PlayerPrefs.GetInt (transform.name + " Available", 0) == 1 && PlayerPrefs.GetInt (transform.name + " Purchased Unlocked", 0) == 0)
		{
			unlockThingsManagerFF.setCullingMaskOutOfParticlesUnT ();

			if (isSoundOn == true) {

				popUpSource.PlayOneShot (popUpSound, 1);
			}

			unlockThingsManagerFF.purchaseDialogue.transform.parent.gameObject.SetActive (true);

			Animation anim = unlockThingsManagerFF.purchaseDialogue.GetComponent<Animation> ();

			string animationName = anim ["Purchase Pop up shop"].name;

			anim.Play (animationName);

			// Coins default to 0, so a fresh save gets the "not enough coins" text unless a price
			// is 0 or less.
			int totalCoins = PlayerPrefs.GetInt (Constants.totalCoinsFF, 0);

			if (price50) {

				if (totalCoins >= Constants.price50) {

					// The text depends only on totalCoins >= price; the same price is named in
					// both messages.
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price50.ToString () + " Coins. Are You Sure Want To Purchase?";
				
				} else {

					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price50.ToString () + " Coins.You Don't Have Enough Coins";
				}


				totrialOff = true;

				// Hides the hint hand: child 2 for items, child 5 or 7 for plates.
				transform.GetChild (2).gameObject.SetActive (false);

			} else if(price60)
			{
				if(totalCoins >= Constants.price60)
				{
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price60.ToString () + " Coins. Are You Sure Want To Purchase?";
				}

					else {

					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price60.ToString () + " Coins.You Don't Have Enough Coins";
				}


				if (transform.GetComponent<PlatePlacementFF> ().isHotDogPlate == true) {

					transform.GetChild (5).gameObject.SetActive (false);
				} else {

					if (transform.GetComponent<PlatePlacementFF> ().isBugerPlate == true) {

						transform.GetChild (7).gameObject.SetActive (false);
					}
				}


				totrialOff = true;

			} else if(price100)
			{
				if(totalCoins >= Constants.price100)
				{
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price100.ToString () + " Coins. Are You Sure Want To Purchase?";
				}
				else
				{
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price100.ToString () + " Coins.You Don't Have Enough Coins";
				}

				transform.GetChild (2).gameObject.SetActive (false);

				totrialOff = true;
			}
			else if(price40)
			{
				if(totalCoins >= Constants.price40)
				{
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price40.ToString () + " Coins. Are You Sure Want To Purchase?";
				}
				else
				{
					unlockThingsManagerFF.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Unlock This Item By " + Constants.price40.ToString () + " Coins.You Don't Have Enough Coins";
				}


				transform.GetChild (2).gameObject.SetActive (false);

				totrialOff = true;
			}

			// Written whenever the outer check passes, even if no price flag is true.
			unlockThingsManagerFF.activeGameObject = transform.name;
		}
	}

	/// <summary>
	/// Hint loop, first half: shows sprite 0 and schedules the other half after 0.8 seconds. The
	/// two halves call each other until totrialOff is true; a tween already running still
	/// completes, and the chain then stops.
	/// </summary>
	public void startTotorialOfThingUnlock()
	{
		if (totrialOff == false) {

			transform.GetChild (2).GetComponent<Image> ().sprite = hands [0];

			LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (TotorialOfThingUnlockHandImageChange);
		}
	}

	/// <summary>
	/// Second half: shows sprite 1 and schedules startTotorialOfThingUnlock.
	/// </summary>
	public void TotorialOfThingUnlockHandImageChange()
	{
		if (totrialOff == false) {

			transform.GetChild (2).GetComponent<Image> ().sprite = hands [1];

			LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (startTotorialOfThingUnlock);
		}
	}

	/// <summary>
	/// Plate form of the loop: child 5 for hot dog plates, child 7 for burger plates; with neither
	/// flag set, the loop never starts.
	/// </summary>
	public void startTotorialOfThingUnlockPlates()
	{
		if (totrialOff == false) {

			if (transform.GetComponent<PlatePlacementFF> ().isHotDogPlate == true) {

				transform.GetChild (5).GetComponent<Image> ().sprite = hands [0];

				LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (TotorialOfThingUnlockHandImageChangePlates);
			} else if (transform.GetComponent<PlatePlacementFF> ().isBugerPlate == true) {
				transform.GetChild (7).GetComponent<Image> ().sprite = hands [0];

				LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (TotorialOfThingUnlockHandImageChangePlates);
			}
		}
	}

	/// <summary>
	/// Pairs with startTotorialOfThingUnlockPlates, using the same child choice and the same
	/// totrialOff check.
	/// </summary>
	public void TotorialOfThingUnlockHandImageChangePlates()
	{
		if (totrialOff == false) {
			if (transform.GetComponent<PlatePlacementFF> ().isHotDogPlate == true) {

				transform.GetChild (5).GetComponent<Image> ().sprite = hands [1];

				LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (startTotorialOfThingUnlockPlates);
			} else if (transform.GetComponent<PlatePlacementFF> ().isBugerPlate == true) {
				transform.GetChild (7).GetComponent<Image> ().sprite = hands [1];

				LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete (startTotorialOfThingUnlockPlates);
			}
		}
	}

	/// <summary>
	/// After `time` seconds (1 from unlockItem), shows the hand (child 2) and text (child 3), plays
	/// child 3's default clip, then starts the hint loop.
	/// </summary>
	IEnumerator  runUnlockItemAnimation(int time)
	{
		yield return new WaitForSeconds (time);

		transform.GetChild (2).gameObject.SetActive (true);

		transform.GetChild (3).gameObject.SetActive (true);

		Animation newTextAnim = transform.GetChild (3).GetComponent<Animation>();

		newTextAnim.Play ();

		startTotorialOfThingUnlock ();
	}

	/// <summary>
	/// Hot dog plate layout: child 5 is the hand and child 6 the animated text.
	/// </summary>
	IEnumerator  runHotDogPlateItemAnimation(int time)
	{
		yield return new WaitForSeconds (time);
		transform.GetChild (5).gameObject.SetActive (true);

		transform.GetChild (6).gameObject.SetActive (true);

		Animation newTextAnim = transform.GetChild (6).GetComponent<Animation>();

		newTextAnim.Play ();

		startTotorialOfThingUnlockPlates ();
	}

	/// <summary>
	/// Burger plate layout: child 7 is the hand and child 8 the animated text.
	/// </summary>
	IEnumerator  runBurgerPlateItemAnimation(int time)
	{
		yield return new WaitForSeconds (time);
		transform.GetChild (7).gameObject.SetActive (true);

		transform.GetChild (8).gameObject.SetActive (true);

		Animation newTextAnim = transform.GetChild (8).GetComponent<Animation>();

		newTextAnim.Play ();

		startTotorialOfThingUnlockPlates ();
	}
	// Update is called once per frame
	void Update () 
	{
		
	}


}
