using UnityEngine;

/// <summary>
/// Drives the purchase dialogue of the fast-food kitchen and applies saved or bought unlocks.
/// Every entry of unlockThings carries UnlockThingsFF; all keys are "&lt;object name&gt; ...".
/// Entries that open more orders (randomNumberForOrder above 0) must be in the order in which the
/// orders list needs them.
/// </summary>
public class UnlockThingsManagerFF : MonoBehaviour
{
	public FFGameManager ffGameManager;
	public string activeGameObject;
	public GameObject purchaseDialogue;
	public GameObject[] unlockThings;
	/// <summary>
	/// How many orders at the head of the list need no bought item.
	/// </summary>
	public int ordersOpenAtStart = 6;
	public AudioClip popDownSound;
	public AudioSource popDownSource;
	public bool isSoundOn;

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

	/// <summary>
	/// Bought items open again; items that played levels made available show their lock hint and
	/// can be tapped.
	/// </summary>
	public void checkIfThingsAreUnlocked()
	{
		int n = unlockThings.Length;
		for (int i = 0; i < n; i++)
		{
			UnlockThingsFF thing = unlockThings[i].GetComponent<UnlockThingsFF>();
			if (PlayerPrefs.GetInt(unlockThings[i].name + " Purchased Unlocked", 0) == 1 && !thing.isPurchased)
			{
				thing.unlockItemsAfterPurchase();
			}
		}

		// Available from an earlier session: LevelFF.unlockItem saves " Available" when its level is played.
		for (int i = 0; i < n; i++)
		{
			if (PlayerPrefs.GetInt(unlockThings[i].name + " Available", 0) == 1)
			{
				makeAvailable(unlockThings[i]);
			}
		}
	}

	void makeAvailable(GameObject item)
	{
		UnlockThingsFF thing = item.GetComponent<UnlockThingsFF>();
		if (thing.isPurchased || PlayerPrefs.GetInt(item.name + " Purchased Unlocked", 0) == 1)
		{
			return;
		}
		if (thing.plates)
		{
			thing.unlockPlates();
		}
		else
		{
			thing.unlockItem();
		}
	}

	/// <summary>
	/// Everything bought (purchase everything): each item is saved as bought and opened.
	/// </summary>
	public void unlockEveryThing()
	{
		int n = unlockThings.Length;
		for (int i = 0; i < n; i++)
		{
			PlayerPrefs.SetInt(unlockThings[i].name + " Available", 1);
			PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
			if (!unlockThings[i].GetComponent<UnlockThingsFF>().isPurchased)
			{
				unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
			}
		}
		assignRandomnumberToGameManager();
	}

	/// <summary>
	/// Sets how many orders at the head of the list can come: ordersOpenAtStart, raised by each
	/// bought item in unlockThings order up to the first one that is still locked.
	/// </summary>
	public void assignRandomnumberToGameManager()
	{
		int numberOfOrders = ordersOpenAtStart;
		int n = unlockThings.Length;
		for (int i = 0; i < n; i++)
		{
			int ordersOfThing = unlockThings[i].GetComponent<UnlockThingsFF>().randomNumberForOrder;
			if (ordersOfThing <= 0)
			{
				continue;
			}
			if (PlayerPrefs.GetInt(unlockThings[i].name + " Purchased Unlocked", 0) == 0)
			{
				break;
			}
			if (ordersOfThing > numberOfOrders)
			{
				numberOfOrders = ordersOfThing;
			}
		}
		if (numberOfOrders > JsonDataHandler.orderDataFF["Orders List"].Count)
		{
			numberOfOrders = JsonDataHandler.orderDataFF["Orders List"].Count;
		}
		ffGameManager.randomNumberForSelectOrder = numberOfOrders;
	}

	/// <summary>
	/// A bought glass starts filling: its dispenser (ColdDrinkManagerFF.coldDrinks[glassNumber])
	/// waits inactive while locked and fills on its own when it comes alive.
	/// </summary>
	public void fillGlass(int glassNumber)
	{
		ffGameManager.coldDrinkManagerFF.coldDrinks[glassNumber].SetActive(true);
	}

	public void showCoinsUnT()
	{
		ffGameManager.showCoinsGm();
	}

	public void setCullingMaskOutOfParticlesUnT()
	{
		ffGameManager.setCullingMaskOutOfParticles();
	}

	/// <summary>
	/// OK of the purchase dialogue: with enough coins the price (by the item's price flag) is
	/// taken from TotalCoinsFF, the item is saved as bought and opened; with too few it stays
	/// locked. The dialogue closes either way.
	/// </summary>
	public void clockOnOk()
	{
		closePurchaseDialogue();
		int playerTotalCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
		int n = unlockThings.Length;
		for (int i = 0; i < n; i++)
		{
			if (unlockThings[i].name == activeGameObject)
			{
				UnlockThingsFF thing = unlockThings[i].GetComponent<UnlockThingsFF>();
				int price = priceOf(thing);
				if (playerTotalCoins >= price && PlayerPrefs.GetInt(unlockThings[i].name + " Purchased Unlocked", 0) == 0)
				{
					playerTotalCoins = playerTotalCoins - price;
					PlayerPrefs.SetInt(Constants.totalCoinsFF, playerTotalCoins);
					PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
					showCoinsUnT();
					thing.unlockItemsAfterPurchase();
				}
				break;
			}
		}
		activeGameObject = "";
	}

	/// <summary>
	/// Not now: closes the dialogue without spending.
	/// </summary>
	public void clickOnNotNow()
	{
		closePurchaseDialogue();
		activeGameObject = "";
	}

	/// <summary>
	/// Same order of flags as UnlockThingsFF shows the price: 50, 60, 100, 40.
	/// </summary>
	int priceOf(UnlockThingsFF thing)
	{
		if (thing.price50)
		{
			return Constants.price50;
		}
		if (thing.price60)
		{
			return Constants.price60;
		}
		if (thing.price100)
		{
			return Constants.price100;
		}
		return Constants.price40;
	}

	void closePurchaseDialogue()
	{
		if (isSoundOn)
		{
			popDownSource.PlayOneShot(popDownSound, 1f);
		}
		Animation anim = purchaseDialogue.GetComponent<Animation>();
		string animName = anim["Purchase Pop down"].name;
		anim.Play(animName);
		ffGameManager.setBAckCullingMask();
		purchaseDialogue.transform.parent.gameObject.SetActive(false);
	}

	void Update()
	{

	}
}
