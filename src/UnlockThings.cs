/*
 * Handles a locked kitchen item or grill in the UI. Clicking a still-locked grill opens the
 * manager's purchase dialogue, picks its message by comparing the player's coins with the vegi or
 * meat price, and records the grill's name in the manager. unlockItem and unlockStove make an item
 * or grill usable and store "<name> Unlocked" in PlayerPrefs. unlockItem also plays a sound and a
 * delayed animation once ever, guarded by a separate PlayerPrefs flag. Every sound played here
 * depends on the flag read once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UnlockThings : MonoBehaviour,IPointerClickHandler{

	public UnlockThingsManager unlockThingsManager;
	public Sprite originalImage;
	public AudioClip popUpSound,itemUnlockSound;
	public AudioSource popUpSource;
	/// <summary>
	/// Read only in Start from the sound preference, where a missing value of 1 means on, so later
	/// changes to that preference are not seen by this component.
	/// </summary>
	public bool isSoundOn;
	// Use this for initialization
	void Start () {
        if(PlayerPrefs.GetInt(Constants.soundSource,1)==1)
            isSoundOn=true;
        else
            isSoundOn=false;
	}

	public void unlockItem()
	{
		// Bowls start the bowl tutorial and enable their Bowl component on every call, not just
		// the first unlock.
		if(transform.GetComponent<ItemSpecifications>().isBowl)
		{
			unlockThingsManager.startTotorialOfBowl();
			transform.GetComponent<Bowl>().enabled=true;
		}
        // The "Animation Played" key limits the sound and animation to the first unlock across
        // sessions. It is set before the coroutine starts, so a repeat call won't replay them.
        if (PlayerPrefs.GetInt(transform.name + " Animation Played", 0) == 0)
        {
            if(isSoundOn)
                popUpSource.PlayOneShot(itemUnlockSound, 1.0f);
            PlayerPrefs.SetInt(transform.name + " Animation Played", 1);
            StartCoroutine(runUnlockItemAnimation(1));
        }
        // Stored on every call, so calling unlockItem again only repeats the bowl, glass and image
        // steps.
        PlayerPrefs.SetInt(transform.name + " Unlocked", 1);
		if(transform.name=="Glass 1" || transform.name=="Glass 2")
		{
            unlockThingsManager.checkGlaasIsFilled();
		}
		// Swaps the locked look for originalImage at its native size and enables dragging, so the
		// item becomes draggable only after this point.
		transform.GetComponent<Image>().sprite=originalImage;
		transform.GetComponent<Image>().SetNativeSize();
		transform.GetComponent<ItemDrag>().enabled=true;
	}

	public void unlockStove()
	{
		// Either way the Image is hidden. An espetada grill has its collider enabled on the
		// parent; any other grill has its own collider enabled.
		if(transform.GetComponent<Grill>().espetadaGrill)
		{
			transform.GetComponent<Image>().enabled =false;
			transform.parent.GetComponent<BoxCollider2D>().enabled =true;
		}
		else
		{
			transform.GetComponent<Image>().enabled =false;
			transform.GetComponent<BoxCollider2D>().enabled =true;
		}
		PlayerPrefs.SetInt(transform.name + " Unlocked", 1);
	}

    public void checkAchievementunlocked()
    {
        // Every listed key must equal 1. A missing key reads as 0 and fails the check. The key
        // names must match the transform names used by the unlock methods. On success it only
        // logs.
        if (PlayerPrefs.GetInt("Vege Grid 3 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak Grid 3 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak Grid 4 Unlocked", 0) == 1 &&
            PlayerPrefs.GetInt("Steak Grid 5 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak Grid 6 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Espetada Grill 2 Unlocked", 0) == 1 &&
            PlayerPrefs.GetInt("Espetada Grill 3 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Glass 1 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Glass 2 Unlocked", 0) == 1 &&
            PlayerPrefs.GetInt("Rice Bowl Unlocked", 0) == 1 && PlayerPrefs.GetInt("BBQ Unlocked", 0) == 1 && PlayerPrefs.GetInt("Potato Unlocked", 0) == 1 &&
            PlayerPrefs.GetInt("Brocoly Unlocked", 0) == 1 && PlayerPrefs.GetInt("Corn Unlocked", 0) == 1 && PlayerPrefs.GetInt("Capsicum Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak 1 Unlocked", 0) == 1
            && PlayerPrefs.GetInt("Steak 2 Unlocked", 0) == 1)
        {
            Debug.Log("Achievemnt 6 unlocked");
        }
    }
	public void OnPointerClick (PointerEventData eventData){
		// Tapping an espetada grill marks its tutorial tap as done, whether or not the grill is
		// locked.
		if(transform.GetComponent<ItemSpecifications>().isGrill && transform.GetComponent<Grill>().espetadaGrill)
			PlayerPrefs.SetInt(Constants.tapOnEspetadaTotrial, 1);
		if(transform.GetComponent<ItemSpecifications>().isGrill && PlayerPrefs.GetInt(transform.name + " Unlocked", 0)==0)
		{

			unlockThingsManager.setCullingMaskOutOfParticlesUnT();
            if(isSoundOn)
                popUpSource.PlayOneShot(popUpSound,1.0f);
			unlockThingsManager.purchaseDialogue.transform.parent.gameObject.SetActive(true);
			Animation appearAnimation = unlockThingsManager.purchaseDialogue.GetComponent<Animation>();
			string animText = appearAnimation["Purchase Pop up"].name;
			appearAnimation.Play(animText);
            // Coins are only compared here to choose the text, and none are deducted. For example,
            // with 50 coins and a price of 100, the "not enough coins" message is shown.
            int coinsValue = PlayerPrefs.GetInt(Constants.totalCoins, 0);
            if (transform.GetComponent<Grill>().vegiGrill)
            {
                if (coinsValue >= Constants.priceOfVegiStove)
                    unlockThingsManager.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Purchase This Grill By " + Constants.priceOfVegiStove + " Coins. Are You Sure Want To Purchase?";
                else
                    unlockThingsManager.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Purchase This Grill By " + Constants.priceOfVegiStove + " Coins.You Don't Have Enough Coins";
            }
            else
            {
                if (coinsValue >= Constants.priceOfMeatStove)
                    unlockThingsManager.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Purchase This Grill By " + Constants.priceOfMeatStove + " Coins. Are You Sure Want To Purchase?";
                else
                    unlockThingsManager.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Purchase This Grill By " + Constants.priceOfMeatStove + " Coins.You Don't Have Enough Coins";
            }
            // Tells the manager which grill the open dialogue refers to.
            unlockThingsManager.activeGameObject = transform.name;
		}
	}

    /// <summary>
    /// Waits time seconds, then shows and animates the parent's second child before playing this
    /// item's "Coin Bar" clip. The parent must therefore have at least two children.
    /// </summary>
    IEnumerator runUnlockItemAnimation(int time)
    {
        yield return new WaitForSeconds(time);
        transform.parent.GetChild(1).gameObject.SetActive(true);
        Animation newTextAnim = transform.parent.GetChild(1).GetComponent<Animation>();
        newTextAnim.Play();
        Animation appearAnimation = transform.GetComponent<Animation>();
        string animText = appearAnimation["Coin Bar"].name;
        appearAnimation.Play(animText);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
