/*
 * Unlocks items and stoves, either for free or by buying them with coins from a purchase dialogue.
 * Each bought stove is saved in PlayerPrefs under its object name plus " Unlocked".
 * checkIfThingsAreUnlocked replays saved unlocks, with entries 0–9 as items and 10–16 as stoves.
 * The OK and Not Now buttons both play the pop-down sound and animation and restore the camera
 * culling mask through GameManager. OK also buys the stove named by activeGameObject when coins
 * allow. Several methods only forward to GameManager.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public class UnlockThingsManager : MonoBehaviour
{
    public GameManager gameManager;
    /// <summary>
    /// Name of the unlockThings entry the purchase dialogue refers to. clockOnOk compares it with
    /// each entry's GameObject name.
    /// </summary>
    public string activeGameObject;
    public GameObject purchaseDialogue;
    public GameObject[] unlockThings;
    public AudioClip popDownSound;
    public AudioSource popDownSource;
    public bool isSoundOn;
    // Start is called before the first frame update
    void Start()
    {
        int source = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (source == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        
    }
    public void unlockThing(GameObject thing)
    {
        int n = unlockThings.Length;
        for (int i = 0; i < n; i++)
        {
            // A grill never matches here, so passing one unlocks nothing. Otherwise the first
            // entry with the same GameObject name is unlocked.
            if (!thing.GetComponent<ItemSpecifications>().isGrill)
            {
                if (thing.GetComponent<ItemSpecifications>().name == 
                    unlockThings[i].GetComponent<ItemSpecifications>().name)
                {
                    unlockThings[i].GetComponent<UnlockThings>().unlockItem();
                    break;
                }
            }
           
        }

    }
   
    public void startTotorialOfBowl()
    {
        gameManager.startTotorialOfBowlGM();
    }
    public void unlockEveryThing()
    {
        // Indexes run up to 16, so unlockThings must hold at least 17 entries.
        for (int i = 0; i < 10; i++)
        {
            unlockThings[i].GetComponent<UnlockThings>().unlockItem();
        }
        for (int j = 10; j < 17; j++)
        {
            unlockThings[j].GetComponent<UnlockThings>().unlockStove();
        }
    }   

        public void checkIfThingsAreUnlocked()
    {
        for (int i = 0; i < 10; i++)
        {
            // A missing key reads as 0, so only entries saved as 1 are unlocked again.
            if (PlayerPrefs.GetInt(unlockThings[i].name + " Unlocked", 0) == 1)
            {
                unlockThings[i].GetComponent<UnlockThings>().unlockItem();
            }
           
        }
        for (int j = 10; j < 17; j++)
        {
            if (PlayerPrefs.GetInt(unlockThings[j].name + " Unlocked", 0) == 1)
            {
                unlockThings[j].GetComponent<UnlockThings>().unlockStove();
            }
           
        }
        int unlockItemNumber = PlayerPrefs.GetInt("unlockItemNumber", 0);
        if (unlockItemNumber >= 17)
        {

        }
    }
    public void checkGlaasIsFilled()
    {
        gameManager.checkGlassIsFilled();
    }
    public void showCoinsUnT()
    {
        gameManager.showCoinsGm();
    }
    public void setCullingMaskOutOfParticlesUnT()
    {
        gameManager.setCullingMaskOutOfParticles();
    }
    public void clockOnOk()
    {
        if (isSoundOn)
        {
            popDownSource.PlayOneShot(popDownSound, 1f);
        }
        Animation anim = purchaseDialogue.GetComponent<Animation>();
        string animName = anim["Purchase Pop down"].name;
        anim.Play(animName);
        int playerTotalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        int n = unlockThings.Length;
        for (int i = 0; i < n; i++)
        {
            if (unlockThings[i].name == activeGameObject)
            {
                // The Grill component picks the price, veg stove or meat stove. A purchase needs
                // enough coins and no saved unlock, so a stove already bought is not charged
                // again. For example, 500 coins and a price of 300 leave 200 saved and shown.
                if (unlockThings[i].GetComponent<Grill>().vegiGrill)
                {
                    if (playerTotalCoins >= Constants.priceOfVegiStove &&
                    PlayerPrefs.GetInt(unlockThings[i].name + " Unlocked", 0) == 0)
                    {
                        unlockThings[i].GetComponent<UnlockThings>().unlockStove();
                        playerTotalCoins = playerTotalCoins - Constants.priceOfVegiStove;
                        PlayerPrefs.SetInt(Constants.totalCoins, playerTotalCoins);
                        showCoinsUnT();
                        PlayerPrefs.SetInt(unlockThings[i].name + " Unlocked", 1);
                    }
                }
                else
                {
                    if (playerTotalCoins >= Constants.priceOfMeatStove &&
                    PlayerPrefs.GetInt(unlockThings[i].name + " Unlocked", 0) == 0)
                    {
                        unlockThings[i].GetComponent<UnlockThings>().unlockStove();
                        PlayerPrefs.SetInt(unlockThings[i].name + " Unlocked", 1);
                        playerTotalCoins = playerTotalCoins - Constants.priceOfMeatStove;
                        PlayerPrefs.SetInt(Constants.totalCoins, playerTotalCoins);
                        showCoinsUnT();
                    }

                }
                
            }

        }
        // The culling mask is restored whether or not anything was bought.
        gameManager.setBAckCullingMask();
    }

    public void clickOnNotNow()
    {
        if (isSoundOn)
        {
            popDownSource.PlayOneShot(popDownSound, 1f);
        }
        Animation anim = purchaseDialogue.GetComponent<Animation>();
        string animName = anim["Purchase Pop down"].name;
        anim.Play(animName);
        // Closes the dialogue the same way as OK, without buying anything.
        gameManager.setBAckCullingMask();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
