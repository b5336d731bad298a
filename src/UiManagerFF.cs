/*
 * Relays calls between ffGameManager and the HUD widgets. Each method fetches the needed component
 * from score, coins, timer or customerCount with GetComponent on every call and passes its
 * arguments on. Time-up, level completion, customer count and culling-mask requests go up to
 * ffGameManager.
 */
using UnityEngine;

public class UiManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;

	public GameObject score;
	public GameObject coins;
	public GameObject timer;
	public GameObject customerCount;
	public GameObject upgradeMenu;

	void Start () {
	
	}

	public void addCoinsUM(int[] coinsOfOrders){
		coins.GetComponent<CoinsFF> ().addCoins (coinsOfOrders);
	}

	public void startTimeOfLevel(int levelTime){
		// Starts the countdown. levelTime is a whole number of minutes, shown as one less while
		// the first minute runs.
		timer.GetComponent<ClockFF> ().startTimer (levelTime);
	}

	
	public void addScoreUM(int scoreOfOrder){
		score.GetComponent<ScoreFF> ().addScore (scoreOfOrder);
	}

	/// <summary>
	/// ClockFF calls this when the last minute runs out.
	/// </summary>
	public void levelEndDueToTimeUpUM(){
		ffGameManager.levelEndDueToTimeUpGM ();
	}

	public void setTotalCutomersUM(int totalCustomers){
		customerCount.GetComponent<CustomersCountFF> ().setTotalCustomers (totalCustomers);
	}

	public void upDateCustomerUM(int customerNumber){
		customerCount.GetComponent<CustomersCountFF> ().upDateCustomer (customerNumber);
	}

	public void setTotalCustomersCoinsUM(int totalCustomers){
		coins.GetComponent<CoinsFF> ().setTotalCustomers (totalCustomers);
	}

	public int getCustomerCounterUM(){
		return ffGameManager.getCustomerCounterGM();
	}

	public int getAchievedStars(){
		return coins.GetComponent<CoinsFF> ().returnAchievedStars ();
	}

	public void updateThingsUM(){
		coins.GetComponent<CoinsFF> ().updateThings ();
	}

	public void levelCompletedUM(){
		ffGameManager.levelCompleted ();
	}

	public void stopTimeOfOrderUM(){
		timer.GetComponent<ClockFF> ().stopTimeOfOrder ();
	}

	public void increaseTimeOfOrderUM(){
		timer.GetComponent<ClockFF> ().increaseTimeOfOrder ();
	}

	public int getTimeMinutes(){
		// getMinutes also sets the clock's stopTime, so reading the minutes halts the running
		// countdown.
		return timer.GetComponent<ClockFF> ().getMinutes ();
	}

	public int getTimeSeconds(){
		return timer.GetComponent<ClockFF> ().getSeconds ();
	}

	public void setCullingMaskOutOfParticles(){
		ffGameManager.setCullingMaskOutOfParticles();
	}

	public void setOldCullingMask(){
		// PauseScriptFF calls this before loading another scene.
		ffGameManager.setBAckCullingMask ();
	}

	public void showCoinsUiM(){
		coins.GetComponent<CoinsFF>().showCoins();
	}

	public void updateCutomerIconUiM(int numberForAppearanceOfCutomers){
		customerCount.GetComponent<CustomersCountFF> ().updateCutomerIcon (numberForAppearanceOfCutomers);
	}


	public void clickOnAdButton(){
		
	}

	public void OpenUpgradeMenu(){
		upgradeMenu.SetActive (true);
	}

	void Update () {
	
	}
}
