using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One grill of the fast-food kitchen. A patty or sausage put on it cooks for
/// Constants.cookingfTimeOfSteak seconds, turns to its cookImage and can be dragged; left
/// Constants.pickTimeOfSteak seconds more it burns, and a burnt one goes to the trash by itself
/// while auto trash is on. A locked grill stays isFilled until it is purchased.
/// </summary>
public class GrillFF : MonoBehaviour
{
	public GrillManagerFF grillManagerFF;

	public GameObject itemOnGrillForCook;
	public GameObject trash;                                                //the bin burnt items fly to when auto trash is on

	public Coroutine[] cookCoroutines = new Coroutine[2];                   //0 is cooking, 1 is the pick timeout

	public bool isFilled;
	public bool cookFlag;                                                   //the item is cooked and waits to be picked

	// Sound Clips
	public AudioClip itemPlaceSound;
	public AudioClip cookSound;
	public AudioClip burnSound;

	public AudioSource grillSource;

	public bool isSoundOn;

	private void Start()
	{
		// Sound defaults to on when no setting is stored. Any value other than 1 turns it off.
		int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);

		if (soundSource == 1)
		{
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
		}
	}

	/// <summary>
	/// Takes the item on the cooking spot (child 0), locks it there and starts cooking.
	/// </summary>
	public void ItemOnGrill(GameObject itemForCook)
	{
		isFilled = true;

		cookFlag = false;

		itemOnGrillForCook = itemForCook;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = false;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned = false;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = false;

		itemOnGrillForCook.transform.position = transform.GetChild(0).transform.position;

		// The item drags itself and comes back to the cooking spot after a failed drop.
		itemOnGrillForCook.GetComponent<ItemDragFF>().isMoveable = false;

		itemOnGrillForCook.GetComponent<ItemDragFF>().cloneObject = itemOnGrillForCook;

		itemOnGrillForCook.GetComponent<ItemDragFF>().positionObject = transform.GetChild(0).gameObject;

		playSound(itemPlaceSound);

		cookCoroutines[0] = StartCoroutine(startCooking(Constants.cookingfTimeOfSteak));
	}

	public void itemIsCooked()
	{
		itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().cookImage;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = true;

		itemOnGrillForCook.GetComponent<ItemDragFF>().itemCanMove();

		cookFlag = true;

		playSound(cookSound);

		cookCoroutines[1] = StartCoroutine(waitForPick(Constants.pickTimeOfSteak));
	}

	public void BurnItem()
	{
		cookFlag = false;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = false;

		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned = true;

		itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().burnImage;

		playSound(burnSound);

		doAutoTrashIfOn();
	}

	/// <summary>
	/// Only a burnt item goes to the trash, and only while auto trash is on. The grill is free at
	/// once; the item flies to the bin and is destroyed when the 0.3 s move is over.
	/// </summary>
	public void doAutoTrashIfOn()
	{
		if (grillManagerFF.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
		{
			GameObject burnedItem = itemOnGrillForCook;

			burnedItem.GetComponent<ItemDragFF>().isMoveable = false;

			// Without its collider the item cannot arm the bin on its way in.
			Destroy(burnedItem.GetComponent<Collider2D>());

			freeGrill();

			LeanTween.move(burnedItem, trash.transform.position, 0.3f);

			trash.GetComponent<Image>().sprite = trash.GetComponent<TrashFF>().trashLids[0];

			StartCoroutine(waitForAutoTrashItemDelete(0.5f, burnedItem));
		}
	}

	/// <summary>
	/// Stops the timers and leaves the grill empty; the item itself is left alone.
	/// </summary>
	public void freeGrill()
	{
		for (int i = 0; i < cookCoroutines.Length; i++)
		{
			if (cookCoroutines[i] != null)
			{
				StopCoroutine(cookCoroutines[i]);

				cookCoroutines[i] = null;
			}
		}

		cookFlag = false;

		isFilled = false;

		itemOnGrillForCook = null;
	}

	void playSound(AudioClip clip)
	{
		if (isSoundOn)
		{
			grillSource.PlayOneShot(clip, 1f);
		}
	}

	IEnumerator startCooking(float time)
	{
		yield return new WaitForSeconds(time);

		cookCoroutines[0] = null;

		itemIsCooked();
	}

	/// <summary>
	/// A cooked item burns once this delay ends; taking it off the grill stops the delay.
	/// </summary>
	IEnumerator waitForPick(float time)
	{
		yield return new WaitForSeconds(time);

		cookCoroutines[1] = null;

		BurnItem();
	}

	IEnumerator waitForAutoTrashItemDelete(float time, GameObject burnedItem)
	{
		yield return new WaitForSeconds(time);

		Destroy(burnedItem);

		trash.GetComponent<Image>().sprite = trash.GetComponent<TrashFF>().trashLids[1];
	}
}
