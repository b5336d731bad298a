using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


/*
 * Script calls or interacts every class or handles all accitvites
 * Script starts calling GameManager class file and then activities are moves accordin to it 
 */ 

public class GameManager : MonoBehaviour
{
    //accessing / conncting classes 
    public TableManager tableManager;
    public GrillManager grillManager;
    public PlateManager plateManager;
    public ColdDrinkManager coldDrinkManager;
    public OrderManager orderManager;
    public UiManager uiManager;
    public LevelManager levelManager;
    public CoinsAnimationManagerFF coinsAnimationManager;
    public PowerUpManager powerUpManager;
    public Totorial totrial;
    public UnlockThingsManager unlockThingManager;

    public Trash trash;



    public int name;
    public GameObject[] orderForDisplay;

    //set camera for coins destrubion effect
    public GameObject mainGamePlay;
    public Camera camera;


    //timeout varibale 
    public bool isTimeOut;

    public int levelNumberForAcievement;

    //to set flag for which manager is performing task
    public int setTriggerFlag;

    //variable for level informatio for specificlevel
    public int totalCustomers;
   
    public int customerCounter;
    public int timeOfLevel;
    public int randomNumberForSelectOrder;
    public int currentLevel;
    public int servedCustomers;

    //all misleniausely variable
    //sound source
    public AudioSource musicSource;
    public bool isMusicOn;

    //camera issue variables
    public int oldCullingMask;

    public int currentLevelForsetInfo;

    public int updateCutomerCounter;

    void Start()
    {
        // When never saved, music defaults to on (1) and the purchase flag to not bought (0).
        int musicSetting = PlayerPrefs.GetInt(Constants.musicSource, 1);
        int purchaseEverything = PlayerPrefs.GetInt(Constants.purchaseEverything, 0);


        if (musicSetting == 1)
        {
            isMusicOn = true;
        }
        else
        {
            isMusicOn = false;
        }
        //call if already purchased everything 
        if(purchaseEverything==1)
        {
			// With everything bought, the espetada tutorial is marked as reached before everything
			// is unlocked.
			PlayerPrefs.SetInt(Constants.tapOnEspetadaTotrial, 1);	
        	purchasedEverythingGM();
        }

        levelManager.DoActiveLevelSelctionDialogue();

        //to set info of levels for song and tutorial  
        currentLevelForsetInfo=PlayerPrefs.GetInt(Constants.currentLevel,0);
        // Furthest unlocked level index, 0 on first run; playGame also uses it to unlock items.
        levelManager.activeLevels (currentLevelForsetInfo);
        checkIfThingsUnlock ();
        if (isMusicOn)
        {
            musicSource.Play();
        }
    }



    //called by levelManager (managers connection)
    public void levelSelectedGM(int selectedLevel, int[] levelInfo)
    {

        // levelInfo needs at least three entries: the number of customers, the level time, and how
        // many entries at the start of the orders list this level draws from.
        totalCustomers = levelInfo[0]; //levelinfo containing tooatal customer time of level and everal orders num
        timeOfLevel = levelInfo[1];
        randomNumberForSelectOrder = levelInfo[2];
        currentLevel = selectedLevel;
        levelNumberForAcievement = selectedLevel;
        


        levelManager.DoDeActiveLevelSelctionDialogue();
        levelManager.onTargetScreen(totalCustomers, currentLevel);
    }


    //called by the level manager start funciton
    public void playGame()
    {
        mainGamePlay.SetActive(true);

		totrial.platePlaceTot ();

        // The espetada tutorial runs only from level index 1 onward.
        if(currentLevel>0)
        {
        	Debug.Log("in first level");
        	totrial.tapOnEspitadeGrill();

        }
        levelManager.DoDeActiveLevelSelctionDialogue();

        //communicate with uimanager
        uiManager.startTimeOfLevel(timeOfLevel);
        uiManager.setTotalCutomersUM(totalCustomers);

        uiManager.setTotalCustomersCoinsUM(totalCustomers);

        // Random.Range with ints excludes the upper bound, so a value of 4 draws orders 0 to 3.
        // The value must be at least 1 and no more than the length of the orders list. The same
        // index goes to both the order manager and the plate manager so their items match, and the
        // last argument is the order slot.
        int randomOrderNumber = Random.Range(0, randomNumberForSelectOrder);
        // customerCounter counts customers spawned, while servedCustomers counts orders finished.
        customerCounter++;
        uiManager.upDateCustomerUM(servedCustomers);
        /////////////////////////////////////////////////////

        // send information of items for every ordernum

        /////////////communiccate with ordermanager////////////////////////
        orderManager.loadOrder(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 0);
        //////////////////////////////////////////////////////////

        //sending information to plateManager
        plateManager.sendItemsName(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 0);
        //call second customer
        StartCoroutine(loadSecondCutomer(5));

        //set levels according to in which level player it 
        levelManager.unlockItems(currentLevelForsetInfo);


        // Slot 0 fills now and slot 1 after 5 s. Slot 2 fills after 8 s, and only for levels with
        // three or more customers.
        if (totalCustomers > 2)
        {
            StartCoroutine(loadThirdCutomer(8));
        }
    }

    // communicate with other manager accordinng to flag
    public void actionAgainstItemHasBeenDropedGM(GameObject dropedItem)
    {
        // Reset so every drop starts with the grill check. The checks run in order within this
        // call, so a handler that changes setTriggerFlag hands the item on to the next check.
        setTriggerFlag = 0;
        //communcaitn with tablemanager

        //if flag is 0 (that because every item which has been droped is droped on table's surfce)
        if (setTriggerFlag == 0)
        {
            grillManager.checkIfTriggerIsOnGrM(dropedItem);
        }
        if (setTriggerFlag == 1)
        {
            plateManager.checkIfTriggerIsOnPM(dropedItem);
        }
        if(setTriggerFlag==2)
        {
            plateManager.checkIfItemCanPlaced(dropedItem);
        }
        if (setTriggerFlag==3)
        {
            trash.checkIfTriggerThenTrashItem(dropedItem);
        }
    }

    public void orderHasBeenTerMinatedGM(int orderNumber, int[] requiredInfo)
    {
        // Every finished order counts toward ending the level. Coins, score and the shown customer
        // count update only before time runs out.
        servedCustomers++;
        if(!isTimeOut)
        {

        //to get information from coinanimation
        coinsAnimationManager.runCoinAnimationCaM(orderNumber);
        
            // Counts only rewarded orders.
            updateCutomerCounter++;
        //to upodate info for total coins object and also for score text for each order
        uiManager.addCoinsUM(requiredInfo);
        uiManager.addScoreUM(10);
        uiManager.upDateCustomerUM(updateCutomerCounter);
        }
        //communiccate with plateManager
        plateManager.doEmptyTypeOfPlatePM(orderNumber);


        //for load next custmer if customers are not compled
		if (totalCustomers<=servedCustomers||isTimeOut)		
        {
			//if total seved cusonter is equal or more that number for assigned then server will call for level is complete or not
			//communicate with uiManager
			uiManager.updateThingsUM();
        }
        //for get new custmer if another order is required
		else if (totalCustomers>customerCounter)
		{
			// The freed slot takes the next customer only while fewer than totalCustomers have
			// been spawned.
			customerCounter++;
			int randomOrderNumber = Random.Range(0, randomNumberForSelectOrder);
			plateManager.sendItemsName(JsonDataHandler.orderData["Orders List"][randomOrderNumber], orderNumber);
			orderManager.loadOrder(JsonDataHandler.orderData["Orders List"][randomOrderNumber], orderNumber);
		}
}

    /// <summary>
    /// A timed-out order still counts as served. Its plate is destroyed before the slot is emptied,
    /// and coins are given only when requiredInfo[2] is above zero.
    /// </summary>
    public void orderTerminatedTimeOutGM(int orderNumber,int[] requiredInfo)
    {   
        //destory plate which has been not ocmplted in time
        plateManager.destroyPlateTimeOutPM(orderNumber);
        plateManager.doEmptyTypeOfPlatePM(orderNumber);
        if(requiredInfo[2]>0)
        {

        coinsAnimationManager.runCoinAnimationCaM(orderNumber);
        uiManager.addCoinsUM(requiredInfo);
        uiManager.addScoreUM(10);
        }

        servedCustomers++;

        // Ends the level once every customer is counted or time is up; otherwise this slot is
        // refilled.
        if (totalCustomers <= servedCustomers||isTimeOut)		
        {
			uiManager.updateThingsUM();
        }
        //for get new custmer if another order is required
		else if (totalCustomers>customerCounter)
		{
			customerCounter++;
			int randomOrderNumber = Random.Range(0, randomNumberForSelectOrder);
			plateManager.sendItemsName(JsonDataHandler.orderData["Orders List"][randomOrderNumber], orderNumber);
			orderManager.loadOrder(JsonDataHandler.orderData["Orders List"][randomOrderNumber], orderNumber);
		}
    }
    //for unlocking of chaaracters in game
    public void levelCompleted()
    {
        //get required # info to store in other managers
        //integer for player pref for achieved stars
        PlayerPrefs.SetInt("level" + currentLevel + "AchievedStars", uiManager.getAchievedStars());
        // The stars above are saved under a key such as level3AchievedStars, using currentLevel
        // before the increment below. Saving after the increment would store them under the next
        // level.
        levelManager.levels[currentLevel].GetComponent<Level>().achievedStars = uiManager.getAchievedStars();

        // Layout: total customers, served customers, minutes and seconds from the UI timer, stars.
        int[] levelCompleteInformation = new int[5];
        levelCompleteInformation[0] = totalCustomers;
        levelCompleteInformation[1] = updateCutomerCounter;
        levelCompleteInformation[2] = uiManager.getTimeMinutes();
        levelCompleteInformation[3] = uiManager.getTimeSeconds();
        levelCompleteInformation[4] = uiManager.getAchievedStars();


        checkAcheivements();

        //for unlock of new characters in characters screen
        //create regester level
        if (!levelManager.levels[currentLevel].GetComponent<Level>().levelIsPlayed && !isTimeOut && updateCutomerCounter > 0)
        {
            // Progress advances only on the first clear of a level that finishes within time with a paid customer.
            currentLevel++;
            PlayerPrefs.SetInt(Constants.currentLevel, currentLevel);
        }


        // Leaves only the UI layer visible to the camera until setBAckCullingMask restores the
        // saved mask.
        setCullingMaskOutOfParticles(); //get back previous cuulling mask
        // Zero paid customers (updateCutomerCounter) counts as a fail even without a timeout.
        if(isTimeOut||updateCutomerCounter==0)

        {
            
            levelManager.levelFailLM(levelCompleteInformation);
        }
        else
        {
            
            levelManager.levelCompleteLM(levelCompleteInformation);
        }


    }
    ////
    /// orveride funcitpn whichh communicates with other managers
    ///
    //table manager
    public void itemForOrderHasBeenPlacedGM(GameObject itemPlaced, int orderNumber)
    {
        orderManager.itemForOrderHasBeenPlacedOM(itemPlaced, orderNumber);
    }
    //level manager
    public void levelEndDueToTimeUpGM()
    {
        // Set before the orders end so that their callbacks end the level instead of loading new
        // customers.
        isTimeOut = true;
        orderManager.termiateOrdersTomeOutOM();
    }
    //ordr manager

    public void orderServedGM(int orderNumber)
    {
        orderManager.orderServedOM(orderNumber);
    }
    public void doChangesOnPlateGM(int plateNumber)
    {
        plateManager.doChangesOnPlatePM(plateNumber);
    }

    public void placeItemForServeOrderGM(GameObject itemForPlacement)
    {
        plateManager.placeItemForServeOrderPM(itemForPlacement);
    }
    public void placeItemOnOriginalPlcaeGM(GameObject dropedItem)
    {
        tableManager.placeItemOnOriginalPlaceTM(dropedItem);
    }
    public void itemIsOnGrill(GameObject dropedItem)
    {
        grillManager.placeItemOnGrillGrM(dropedItem);
    }
    public void ItemHasBeenCookedGM(GameObject cookedItem)
    {
        tableManager.ItemHasBeenCookedTM(cookedItem);
    }
    public void placePlateOnCounterForServeOrderGM(GameObject plateForServeOrder)
    {
        plateManager.placePlateOnCounterForServeOrderPM(plateForServeOrder);
    }
    public void doChangesOnGrillGM(GameObject itemForPlaceOnPlate)
    {
        grillManager.doChangesOnGrillGrM(itemForPlaceOnPlate);
    }
    public void trashItemGM(GameObject trashedItem)
    {
        tableManager.trashItemTM(trashedItem);
    }
    public void ricePlacedShowRiceBowlGM()
    {
        tableManager.ricePlacedShowRiceBowlTM();
    }
    public void PickItemFromColdDrinkGM(GameObject glassOfColdDrink)
    {
        tableManager.PickItemFromColdDrinkTM(glassOfColdDrink);
    }
    public void glassHasBeenPlaceGM(int glassNumber)
    {
        coldDrinkManager.placeOtherGlassForFilledCDM(glassNumber);
    }
    public void doOffTrayGM(int trayNumber)
    {
        plateManager.doOffTray(trayNumber);
    }
    //COINS GETTERS
    public void showCoinsGm()
    {
        uiManager.showCoinsUiM();
    }
    public void doAutoTrashOnGM()
    {
        grillManager.autoTrashOn();
    }
    public void dotimeStopOnGM()
    {
        uiManager.stopTimeOfOrderUM();
    }
    public void dotimeIncreaseOnGM()
    {
        uiManager.increaseTimeOfOrderUM();
    }
    public int getCustomerCounterGM()
    {
        // Returns the count of rewarded orders, not customerCounter.
        return updateCutomerCounter;
    }
    public void setCullingMaskOutOfParticles()
    {
        // Each call must be followed by setBAckCullingMask before the next one, since a second
        // call would save the UI-only mask.
        oldCullingMask = camera.cullingMask;
        // Mask with only the UI layer's bit set; for layer 5 that is 32.
        camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
    }
    public void setBAckCullingMask()
    {
        camera.cullingMask = oldCullingMask;
    }
    public void updateCutomerIconGM(int numberForAppearanceOfCutomers)
    {
        uiManager.updateCutomerIconUiM(numberForAppearanceOfCutomers);
    }
    public void checkGlassIsFilled()
    {
        Debug.Log("Call glass funvtion");
        // Glass 1 Unlocked maps to machine 0 and Glass 2 Unlocked to machine 1, and each unlocked
        // machine starts filling.
        int level2GlassUnlocked = PlayerPrefs.GetInt("Glass 1 Unlocked", 0);
        int level4GlassUnlocked = PlayerPrefs.GetInt("Glass 2 Unlocked", 0);
        if (level2GlassUnlocked == 1)
        {
            coldDrinkManager.placeOtherGlassForFilledCDM(0);
        }
        if (level4GlassUnlocked == 1)
        {

            coldDrinkManager.placeOtherGlassForFilledCDM(1);
        }
    }
    public void purchasedEverythingGM()
    {
        unlockThingManager.unlockEveryThing();
    }
    public void checkIfThingsUnlock()
    {
        unlockThingManager.checkIfThingsAreUnlocked();
    }
	
public void startCookVegiTotGM()
{
	totrial.startCookVegiTot();
}

public void startCookSteakTot()
{
    totrial.startCookSteakTot();
}

public void startBurnVegiTotGM()
{
	totrial.startTrashVegiTot();
}
public void startBurnSteakTotGM()
{
    totrial.startTrashSteakTot();
}
public void startTotorialOfBowlGM()
{
	totrial.startTotorialOfBowl();
}
public void checkAcheivements()
{
}

    IEnumerator loadSecondCutomer(int time)
    {
        yield return new WaitForSeconds(time);
        if (customerCounter >= totalCustomers) yield break;
        int randomOrderNumber = Random.Range(0, randomNumberForSelectOrder);
        customerCounter++;

        plateManager.sendItemsName(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 1);
        orderManager.loadOrder(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 1);

    }
    IEnumerator loadThirdCutomer(int time)
    {
        yield return new WaitForSeconds(time);
        if (customerCounter >= totalCustomers) yield break;
        int randomOrderNumber = Random.Range(0, randomNumberForSelectOrder);
        customerCounter++;
        

        plateManager.sendItemsName(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 2);
        orderManager.loadOrder(JsonDataHandler.orderData["Orders List"][randomOrderNumber], 2);



    }




    // Update is called once per frame
    void Update()
    {

    }
}
