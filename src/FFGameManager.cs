/*
 * Runs one food-stand level from selection to result, acting as the hub that the table, plate,
 * grill, drink, fries, order and UI managers call back into. Start restores music, purchase and
 * level progress from PlayerPrefs and opens level selection. levelSelectedGM stores the chosen
 * level's customer count, time and minimum earnings, and playGame then starts the timer and
 * schedules customers into order slots 0 to 3. Each finished order either frees its slot for a new
 * random order or, once every customer is served or time is up, hands over to the UI, with
 * levelCompleted saving stars and progress.
 */
using UnityEngine;
using System.Collections;

public class FFGameManager : MonoBehaviour {
	public TableManagerFF tableManagerFF;
	public PlateManagerFF plateManagerFF;
	public GrillManagerFF grillManagerFF;
	public ColdDrinkManagerFF coldDrinkManagerFF;
	public TrashFF trashFF;
	public FriesFF friesFF;
	public OrderManagerFF orderManagerFF;
	public UiManagerFF uiManagerFF;
	public CoinsAnimationManagerFF coinsAnimationManagerFF;
	public LevelManagerFF levelManagerFF;
	public UnlockThingsManagerFF unlockThingsManagerFF;
	public TotrialFF totorialFF;
	public Animation adButton;
	public Camera camera;

	public int setTriggerOfGameManager;
	public AudioSource gamePlayMusic;
	public AudioSource levelSelectionMusic;
	public bool isMusicOn;

	public int oldCullingMask;
	/// <summary>
	/// customerCounter counts customers already spawned, updateCutomerCounter counts only customers
	/// paid before the timeout, and servedCustomers counts every finished order; all three are
	/// compared with totalCustomers to decide spawning and the end of the level.
	/// </summary>
	public  int customerCounter;
	int updateCutomerCounter;
	public bool isTimeOut;

	public int currentLevelForsetInfo;
	public int totalCustomers;
	public int timeOfLevel;
	public int randomNumberForSelectOrder;
	int miniEarn;
	public int currentLevel;
	public int servedCustomers;
	int firstOrderIndex;
	public int levelNumberForAcievement;
	public bool cameFromLevelComplete;
	public GameObject sasuageHand;
	public GameObject pattyHand;
	void Start(){
		// Missing preferences fall back to music on (1) and the full purchase not bought (0).
		int musicSource=PlayerPrefs.GetInt (Constants.musicSource, 1);
		int everyThingPurChased=PlayerPrefs.GetInt(Constants.purchaseEverything,0);
		if(musicSource==1){
			isMusicOn=true;
		}else{
			isMusicOn=false;
		}
		if(everyThingPurChased==1){
			purchasedEverythingGM();
		}
		levelManagerFF.DoActiveLevelSelctionDialogue ();
		currentLevelForsetInfo=PlayerPrefs.GetInt(Constants.currentLevelFF,0);
		levelManagerFF.activeLevels (currentLevelForsetInfo);
		checkIfThingsUnlock ();
		// Only on the very first launch is the coin total reset to 0 and shown; afterwards the
		// flag stays 1 and saved coins are kept.
		if(PlayerPrefs.GetInt("isItStartOfGame",0)==0){
			PlayerPrefs.SetInt("isItStartOfGame",1);
			PlayerPrefs.SetInt(Constants.totalCoinsFF,0);
			showCoinsGm();
		}
		LevelMusic ();
	}
	public void playMusic(){
		if(isMusicOn){
			gamePlayMusic.Play();
			levelSelectionMusic.Stop();
		}
	}
	public void LevelMusic(){
		if (isMusicOn) {
			levelSelectionMusic.Play();
		}
	}
	/// <summary>
	/// levelInfo is read as customers, seconds of play and minimum earnings, in that order, so it
	/// needs at least three entries.
	/// </summary>
	public void levelSelectedGM(int selectedLevel,int[] levelInfo){
		totalCustomers = levelInfo [0];
		timeOfLevel = levelInfo [1];
		miniEarn = levelInfo [2];
		currentLevel = selectedLevel;
		levelNumberForAcievement = selectedLevel;
		levelManagerFF.DoDeActiveLevelSelctionDialogue ();
		levelManagerFF.onTargetScreen (totalCustomers, currentLevel, miniEarn);
	}
	public void playGame(){
		levelManagerFF.unlockItems (currentLevelForsetInfo);
		uiManagerFF.startTimeOfLevel (timeOfLevel);
		uiManagerFF.setTotalCutomersUM (totalCustomers);
		uiManagerFF.setTotalCustomersCoinsUM (totalCustomers);
		unlockThingsManagerFF.assignRandomnumberToGameManager ();
		// Random.Range with ints excludes the upper bound, so the order index lies between 0 and
		// randomNumberForSelectOrder minus one.
		int randomNumber=Random.Range(0,randomNumberForSelectOrder);
		// The first customer is counted right away although its order appears only after 5
		// seconds, so the delayed slot loaders and finished orders already treat that slot as
		// taken.
		customerCounter++;
		firstOrderIndex = randomNumber;
		Invoke ("DelayForCoustomerIN", 5f);




		if (totalCustomers > 1) {
			StartCoroutine (loadSecondCutomer (20));
		}
		if (totalCustomers > 2) {
			StartCoroutine (loadThirdCutomer (25));
		}
		if (totalCustomers > 3) {
			StartCoroutine (loadForthCutomer (30));
		}
		StartCoroutine (playAnimationOfAdButton (10));
	}
	void DelayForCoustomerIN(){
		orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [firstOrderIndex],0);//this is the loading of First order object
	}
	public void checkIfThingsUnlock(){
		unlockThingsManagerFF.checkIfThingsAreUnlocked ();
	}
	public void tappedOnItemGM(GameObject cloneOfItem){
		if (cloneOfItem.GetComponent<ItemSpecificationsFF> ().isPlate) {
			plateManagerFF.placePlateIfPlateCanPlacePM (cloneOfItem);
		}else if(cloneOfItem.GetComponent<ItemSpecificationsFF>().isBuger || cloneOfItem.GetComponent<ItemSpecificationsFF>().isHotDog){
			plateManagerFF.placeBurgerIfBurgerCanPlacePM(cloneOfItem);
		}
		else if(cloneOfItem.GetComponent<ItemSpecificationsFF>().isPatty || cloneOfItem.GetComponent<ItemSpecificationsFF>().isSausage){
			grillManagerFF.placePattyIfPattyCanPlaceGrM(cloneOfItem);
		}
	}
	public void itemHasBeenDropedGM(GameObject dropedItem){
		// The trigger is reset so the plate check always runs first; because the field is public
		// and the checks run one after another, a handler that changes it during its call lets a
		// later branch (1 to 4) handle the same item in the same drop.
		setTriggerOfGameManager = 0;
		if (setTriggerOfGameManager == 0) {
			plateManagerFF.checkTriggerAndPlaceItemOnPlatePM (dropedItem);
		}
		if (setTriggerOfGameManager == 1) {
			plateManagerFF.checkIfVegiTableAndKachPlacePlaceIt(dropedItem);
		}
		if (setTriggerOfGameManager == 2) {
			orderManagerFF.itemForServeOrderOM (dropedItem);
		}
		if(setTriggerOfGameManager==3){
			trashFF.checkIfTrashItemThenTrash(dropedItem);
		}
		if (setTriggerOfGameManager == 4) {
			placeItemOnOriginalPlaceGM (dropedItem);
		}
	}
	public void orderTerMinatedGM(int orderNumber,int[] requiredInfo){
		servedCustomers++;
		// After a timeout a finished order earns nothing and is not counted as paid, though it
		// still counts as served.
		if (!isTimeOut) {
			coinsAnimationManagerFF.runCoinAnimationCaM (orderNumber);
			updateCutomerCounter++;
			uiManagerFF.addCoinsUM (requiredInfo);
			uiManagerFF.addScoreUM (10);
			uiManagerFF.upDateCustomerUM (updateCutomerCounter);
		}
		// Example: with 5 customers and 4 slots filled, the first finished order makes
		// servedCustomers 1 and, since customerCounter 4 is below 5, loads the fifth order into
		// the slot just freed; the next finished order finds customerCounter at 5 and leaves its
		// slot empty.
		if(totalCustomers<=servedCustomers||isTimeOut){
			uiManagerFF.updateThingsUM();
		}
		else if(totalCustomers>customerCounter){
			customerCounter++;
			int randomNumber=Random.Range(0,randomNumberForSelectOrder);
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomNumber],orderNumber);
		}
	}
	public void orderTerminatedTimeOutGM(int orderNumber,int[] requiredInfo){
		// Coins and score are given only when the third entry of requiredInfo is positive; the
		// paid counter is not raised here, so these orders never count toward progress.
		if (requiredInfo [2] > 0) {
			coinsAnimationManagerFF.runCoinAnimationCaM (orderNumber);
			uiManagerFF.addCoinsUM (requiredInfo);
			uiManagerFF.addScoreUM (10);
		}
		servedCustomers++;
		if(totalCustomers<=servedCustomers||isTimeOut){
			uiManagerFF.updateThingsUM();
		}
		else if(totalCustomers>customerCounter){
			customerCounter++;
			int randomNumber=Random.Range(0,randomNumberForSelectOrder);
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomNumber],orderNumber);
		}
	}
	public void levelCompleted(){
		// Stars are saved under the level number before currentLevel is advanced below, so the key
		// and the LevelFF entry belong to the level just played.
		PlayerPrefs.SetInt("levelFF"+currentLevel+"AchievedStars",uiManagerFF.getAchievedStars());
		levelManagerFF.levels [currentLevel].GetComponent<LevelFF>().achievedStars=uiManagerFF.getAchievedStars();
		// Result layout: total customers, paid customers, minutes and seconds from the UI timer,
		// then stars.
		int[] levelDataForLevelComplete= new int[5];
		levelDataForLevelComplete[0]=totalCustomers;
		levelDataForLevelComplete[1]=updateCutomerCounter;
		levelDataForLevelComplete[2]=uiManagerFF.getTimeMinutes();
		levelDataForLevelComplete[3]=uiManagerFF.getTimeSeconds();
		levelDataForLevelComplete[4]=uiManagerFF.getAchievedStars();
		// Progress advances only the first time a level is finished, only when time did not run
		// out and a customer was paid; replaying a level never moves currentLevelFF.
		if (!levelManagerFF.levels [currentLevel].GetComponent<LevelFF>().levelIsPlayed && !isTimeOut && updateCutomerCounter>0) {
			currentLevel++;
			PlayerPrefs.SetInt(Constants.currentLevelFF,currentLevel);
		}
		// The camera is narrowed to the UI layer before the result dialogue appears;
		// setBAckCullingMask restores the saved mask later.
		setCullingMaskOutOfParticles();
		// Zero paid customers counts as a fail even without a timeout.
		if(isTimeOut||updateCutomerCounter==0){
			levelManagerFF.levelFailLM(levelDataForLevelComplete);
		}
		else{
			levelManagerFF.levelCompleteLM(levelDataForLevelComplete);
		}
	}
	public void updateCutomerIconGM(int numberForAppearanceOfCutomers){
		uiManagerFF.updateCutomerIconUiM (numberForAppearanceOfCutomers);
	}
	public void levelEndDueToTimeUpGM(){
		isTimeOut = true;
		orderManagerFF.termiateOrdersTomeOutOM ();
	}
	/// <summary>
	/// Returns the paid-customer count, not the number of spawned customers.
	/// </summary>
	public int getCustomerCounterGM(){
		return updateCutomerCounter;
	}
	public void placeGlassForRefillGM(int glassNumber){
		coldDrinkManagerFF.placeOtherGlassForFilledCDM (glassNumber);
	}
	public void placeFriesForRefillGM(int friesNumber){
		tableManagerFF.placeOtherGlassForFilledTM (friesNumber);
	}
	public void placeItemOnOriginalPlaceGM(GameObject dropedItem){
		tableManagerFF.placeItemOnOriginalPlaceTM (dropedItem);
	}
	public void PickItemFromColdDrinkGM(GameObject glass){
		tableManagerFF.PickItemFromColdDrinkTM (glass);
	}
	public void doChangesOnStoveGM(GameObject itemForPlacement){
		grillManagerFF.doChangesOnStoveGrM (itemForPlacement);
	}
	public void trashItemGM(GameObject trashedItem){
		tableManagerFF.trashItemTM (trashedItem);
	}
	public void doChangesOnPlateGM(int plateNumber){
		plateManagerFF.doChangesOnPlatePM (plateNumber);
	}
	public void friesCookedGM(){
		tableManagerFF.friesCookedTM ();
	}
	public void firesPlacedGM(){
		friesFF.friesPlaced ();
	}
	public bool canCookFriesGM(){
		return tableManagerFF.canCookFriesTM ();
	}
	public void setCullingMaskOutOfParticles(){
		// A second call before restoring would overwrite the saved mask with the UI-only one. With
		// the UI layer at index 5, the mask becomes 1 << 5 = 32, so only that layer is drawn.
		oldCullingMask = camera.cullingMask;
		camera.cullingMask =1 << LayerMask.NameToLayer ("UI");
		Debug.Log (camera.cullingMask + "back called");
	}
	public void setBAckCullingMask(){
		Debug.Log (oldCullingMask + "back called");
		camera.cullingMask = oldCullingMask;
		Debug.Log (camera.cullingMask + "back called");
	}
	public void showCoinsGm(){
		uiManagerFF.showCoinsUiM ();
	}
	public void doAutoTrashOnGM(){
		grillManagerFF.autoTrashOn ();
	}
	public void dotimeStopOnGM(){
		uiManagerFF.stopTimeOfOrderUM();
	}
	public void dotimeIncreaseOnGM(){
		uiManagerFF.increaseTimeOfOrderUM();
	}
	public void purchasedEverythingGM(){
		unlockThingsManagerFF.unlockEveryThing ();
	}
	public void tappedOnPlateStartTotOfBurger(){
		totorialFF.tappedOnPlateStartTotOfBurger ();
	}
	//-----------using ienumerators here---------
	IEnumerator loadSecondCutomer(int time){
		yield return new WaitForSeconds (time);
		// Finished orders spawn replacements, so the counter may already be full: with 3 customers
		// and the first served before 20 seconds, the second arrives in slot 0, this loader adds
		// the third in slot 1, and the 25-second loader then stops here.
		if (customerCounter >= totalCustomers) yield break;
		int randomNumber=Random.Range(0,randomNumberForSelectOrder);
		customerCounter++;
		orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomNumber],1);
	}
	IEnumerator loadThirdCutomer(int time){
		yield return new WaitForSeconds (time);
		if (customerCounter >= totalCustomers) yield break;
		int randomNumber=Random.Range(0,randomNumberForSelectOrder);
		customerCounter++;
		orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomNumber],2);



	}
	IEnumerator loadForthCutomer(int time){
		yield return new WaitForSeconds (time);
		if (customerCounter >= totalCustomers) yield break;
		int randomNumber=Random.Range(0,randomNumberForSelectOrder);
		customerCounter++;
		orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomNumber],3);


	}
	//------and this is for animation on ad icon
	IEnumerator playAnimationOfAdButton(int time){
		yield return new WaitForSeconds (time);
		adButton.Stop ();
		adButton.Play ();
		// The coroutine restarts itself with a new delay of 8 to 14 seconds, so the ad button
		// keeps pulsing while this object is active.
		int timeToPlay = Random.Range (8, 15);
		StartCoroutine (playAnimationOfAdButton (timeToPlay));
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Time.timeScale persists across scene loads, so it is reset to 1 before leaving.
			Time.timeScale = 1;
			Application.LoadLevel (0);
			// A missing RemoveAds key reads as 0, so ads show unless it was set; a loaded Kidoz
			// interstitial is preferred, with ConsoliAds as the fallback.
			if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				if (KidozSDK.Kidoz.getIsInterstitialLoaded ()) {
					KidozSDK.Kidoz.showInterstitial ();
				}
				else {
					ConsoliAds.Instance.ShowInterstitial (1);
				}
			}

		}
	}
}
