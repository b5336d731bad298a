using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Relays between GameManager and the steak-house HUD: coins, score, customer count and icon, and
/// the level clock. Coins are kept under TotalCoins and the score under HighScore, the keys that
/// GameOver reads for the results screen.
/// </summary>
public class UiManager : MonoBehaviour {

	public GameManager gameManager;

	//coins, score and customers texts of the HUD
	public Text coinsText;
	public Text scoreText;
	public Text customersText;
	public Text totalCustomersText;
	public Image customerIcon;

	//level clock: minutes ("2:") and seconds ("59")
	public Text minutesText;
	public Text secondsText;

	public AudioClip clockSound;
	public AudioSource clockSource;
	public AudioClip addScoreSound;
	public AudioSource addScoreSource;
	public bool isSoundOn;

	public int score;
	public int totalCustomersForStars;

	// Seconds left on the level clock.
	public int timeLeft;
	public bool stopTime;
	public bool isLevelEnded;
	public Coroutine timerCoroutine;

	void Start () {
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}

		// The score carries over between levels and sessions, like the coins.
		score = PlayerPrefs.GetInt (Constants.highScore, 0);
		showScore ();
		showCoinsUiM ();
	}

	/// <summary>
	/// levelTime is in minutes: a level of 3 shows "3:" "00", then "2:" "59" a second later, and
	/// so on down to "0:" "00".
	/// </summary>
	public void startTimeOfLevel(int levelTime){
		isLevelEnded = false;
		stopTime = false;
		timeLeft = levelTime * 60;
		showTime ();
		timerCoroutine = StartCoroutine (runTimer ());
	}

	public void showTime(){
		int minutes = timeLeft / 60;
		int secondsOfMinute = timeLeft % 60;
		minutesText.text = minutes.ToString () + ":";
		if (secondsOfMinute > 9) {
			secondsText.text = secondsOfMinute.ToString ();
		} else {
			secondsText.text = "0" + secondsOfMinute.ToString ();
		}
	}

	public void setTotalCutomersUM(int totalCustomers){
		totalCustomersText.text = "/" + totalCustomers.ToString ();
	}

	/// <summary>
	/// Keeps the customer total that the stars are counted against.
	/// </summary>
	public void setTotalCustomersCoinsUM(int totalCustomers){
		totalCustomersForStars = totalCustomers;
	}

	public void upDateCustomerUM(int customerNumber){
		customersText.text = customerNumber.ToString ();
	}

	/// <summary>
	/// coinsOfOrders[2] holds the coins the order pays. They are added to TotalCoins at once.
	/// </summary>
	public void addCoinsUM(int[] coinsOfOrders){
		int totalCoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
		totalCoins += coinsOfOrders [2];
		PlayerPrefs.SetInt (Constants.totalCoins, totalCoins);
		showCoinsUiM ();
	}

	/// <summary>
	/// A stored 120 plus an order worth 10 saves and shows 130.
	/// </summary>
	public void addScoreUM(int scoreOfOrder){
		if (isSoundOn) {
			addScoreSource.PlayOneShot (addScoreSound, 1f);
		}
		score = score + scoreOfOrder;
		PlayerPrefs.SetInt (Constants.highScore, score);
		showScore ();
	}

	public void showScore(){
		scoreText.text = score.ToString ();
	}

	public void showCoinsUiM(){
		coinsText.text = PlayerPrefs.GetInt (Constants.totalCoins, 0).ToString ();
	}

	/// <summary>
	/// Loads "c" plus the number from Resources, e.g. 2 loads "c2".
	/// </summary>
	public void updateCutomerIconUiM(int numberForAppearanceOfCutomers){
		customerIcon.sprite = Resources.Load<Sprite> ("c" + numberForAppearanceOfCutomers.ToString ());
	}

	/// <summary>
	/// Stars from the rewarded customers against the level's customers: all of them 3, half
	/// or more 2, any 1, none 0.
	/// </summary>
	public int getAchievedStars(){
		int rewardedCustomers = gameManager.getCustomerCounterGM ();
		if (totalCustomersForStars > 0 && rewardedCustomers >= totalCustomersForStars) {
			return 3;
		} else if (rewardedCustomers * 2 >= totalCustomersForStars && rewardedCustomers > 0) {
			return 2;
		} else if (rewardedCustomers > 0) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Ends the level once: GameManager calls this for every order that closes after the last
	/// customer or after time up, and only the first call shows the results.
	/// </summary>
	public void updateThingsUM(){
		if (!isLevelEnded) {
			isLevelEnded = true;
			stopTimeOfOrderUM ();
			gameManager.levelCompleted ();
		}
	}

	/// <summary>
	/// Stop-time power-up: the level clock stops for the rest of the level.
	/// </summary>
	public void stopTimeOfOrderUM(){
		stopTime = true;
		if (timerCoroutine != null) {
			StopCoroutine (timerCoroutine);
		}
	}

	/// <summary>
	/// Extra-time power-up: one more minute on the level clock.
	/// </summary>
	public void increaseTimeOfOrderUM(){
		timeLeft += 60;
		showTime ();
	}

	/// <summary>
	/// Reading the minutes also stops the clock, as the level is over when they are read.
	/// </summary>
	public int getTimeMinutes(){
		stopTime = true;
		return timeLeft / 60;
	}

	public int getTimeSeconds(){
		return timeLeft % 60;
	}

	/// <summary>
	/// Counts the level down a second at a time; the tick sound plays on the last four seconds.
	/// At 0 the level ends through GameManager, which closes every order.
	/// </summary>
	IEnumerator runTimer() {
		while (true) {
			yield return new WaitForSeconds (1.0f);
			if (stopTime == true) {
				break;
			}
			timeLeft--;
			showTime ();
			if (isSoundOn && timeLeft < 4) {
				clockSource.PlayOneShot (clockSound, 1f);
			}
			if (timeLeft <= 0) {
				stopTime = true;
				gameManager.levelEndDueToTimeUpGM ();
				break;
			}
		}
	}

	void Update () {

	}
}
