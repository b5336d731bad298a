using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coins HUD: TotalCoinsFF is kept across sessions and shown on child 0's child 0 Text. Coins
/// of served orders go to TotalCoinsFF and to LevelCoins, which the results dialogue shows.
/// </summary>
public class CoinsFF : MonoBehaviour {

	public static CoinsFF Instance;

	public UiManagerFF uiManagerff;

	public Animation coinsAnims;
	public int totalCustomers;
	public int levelCoins;

	public AudioClip addCoinsSound;
	public AudioSource addCoinsSource;
	public bool isSoundOn;

	bool isLevelEnded;

	void Awake () {
		Instance = this;
	}

	void Start () {
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
		showCoins ();
	}

	/// <summary>
	/// Called when the level starts, so the level's coins count from 0.
	/// </summary>
	public void setTotalCustomers (int totalCutomersGM) {
		totalCustomers = totalCutomersGM;
		levelCoins = 0;
		isLevelEnded = false;
		PlayerPrefs.SetInt ("LevelCoins", levelCoins);
	}

	/// <summary>
	/// coinsOfOrders is an order's result: [2] holds the coins it pays. A stored 120 plus an order
	/// worth 30 saves and shows 150.
	/// </summary>
	public void addCoins (int[] coinsOfOrders) {
		int coins = coinsOfOrders [2];
		if (isSoundOn == true) {
			addCoinsSource.PlayOneShot (addCoinsSound, 1f);
		}
		levelCoins = levelCoins + coins;
		PlayerPrefs.SetInt ("LevelCoins", levelCoins);
		PlayerPrefs.SetInt (Constants.totalCoinsFF, PlayerPrefs.GetInt (Constants.totalCoinsFF, 0) + coins);

		coinsAnims.Play ("Coin Bar");
		showCoins ();
	}

	/// <summary>
	/// Stars for how the level went: every customer paid in time gives 3, at least half gives 2,
	/// at least one gives 1, none gives 0.
	/// </summary>
	public int returnAchievedStars () {
		int paidCustomers = uiManagerff.getCustomerCounterUM ();
		if (totalCustomers <= 0 || paidCustomers <= 0) {
			return 0;
		}
		if (paidCustomers >= totalCustomers) {
			return 3;
		}
		if (paidCustomers * 2 >= totalCustomers) {
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// Ends the level once: at time up every order still open reports, so later calls are ignored.
	/// </summary>
	public void updateThings () {
		if (isLevelEnded) {
			return;
		}
		isLevelEnded = true;
		uiManagerff.levelCompletedUM ();
	}

	public void showCoins () {
		transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetInt (Constants.totalCoinsFF, 0).ToString ();
	}
}
