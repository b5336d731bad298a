/*
 * Runs an upgrade shop screen where coins buy up to three levels for each of four equipment items
 * and four ingredient items. Each item's level and the coin balance are stored in PlayerPrefs.
 * Start reads the saved levels once to restore price labels, green progress dots and hidden
 * buttons. The purchase handlers then advance a level, subtract its price and repaint the same
 * widgets. A rewarded-video event, hooked only while the object is enabled, adds coins; the other
 * handlers switch tabs, toggle popups or pass calls on to ad and purchase singletons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only scene references and price tables set in the Inspector. Every upgrade level is read
/// from and written to PlayerPrefs under string keys, so the saved values rather than any field
/// decide an item's level across sessions. PlayerPrefs.GetInt returns 0 for a key that was never
/// written, so a fresh install starts every item at level 0.
/// </summary>
public class UpGradeManager : MonoBehaviour
{
    #region Common Views

    /// <summary>
    /// The two tab panels; Start and MenuClick leave exactly one of them active.
    /// </summary>
    public GameObject equipmentMenu;
    public GameObject ingredientMenu;
    #endregion

    #region Equipment Menus
    /// <summary>
    /// Each label shows the price of its item's next level. The handlers rewrite it from the
    /// matching price array and set it to an empty string once the item reaches level 3.
    /// </summary>
    public Text burgerPrice;
    public Text hotDogPrice;
    public Text juicePrice;
    public Text friesPrice;
    public Text grillPrice;
    public Text juiceMachinePRice;
    public Text platePrice;
    public Text friesMachinePrice;
    /// <summary>
    /// Per-item price tables indexed by the current level: element n is the cost of going from
    /// level n to n+1. Index 2 is read, so each array needs at least three entries or the upgrade
    /// and restore code throws IndexOutOfRangeException. For example, {100, 250, 500} charges 100,
    /// then 250, then 500.
    /// </summary>
    public int[] burgerUpdatePrices;
    public int[] hotDogUpdatePrices;
    public int[] juiceUpdatePrices;
    public int[] firesUpdatePrices;
    public int[] grillUpdatePrices;
    public int[] juiceMachineUpdatePrices;
    public int[] platePrices;
    public int[] friesMachinePrices;
    /// <summary>
    /// Buy buttons, deactivated when their item reaches level 3 so that no further purchase can be
    /// started from them.
    /// </summary>
    public GameObject burgerUpgradeButton;
    public GameObject hotDogUpgradeButton;
    public GameObject juiceUpgradeButton;
    public GameObject firesUpgradeButton;
    public GameObject grillUpgradeButton;
    public GameObject juiceMachineUpgradeButton;
    public GameObject plateUpgradeButton;
    public GameObject friesUpgradeButton;

    /// <summary>
    /// Popup shown whenever a purchase is refused, whether for lack of coins or because the item is
    /// already at level 3; OkButton hides it.
    /// </summary>
    public GameObject enoughCoins;
    /// <summary>
    /// Three progress dots per item. Dot i gets greenDotSprite once level i+1 is owned. Dots are
    /// only ever turned green here and never reset, so their unowned look must come from the scene.
    /// </summary>
    public Image[] burgerUpgradeDots;
    public Image[] hotDogUpgradeDots;
    public Image[] juiceUpgradeDots;
    public Image[] friesUpgradeDots;
    public Image[] grillUpgradeDOts;
    public Image[] juiceMachineUpgradeDots;
    public Image[] plateUpgradeDots;
    public Image[] friesMachineUpgradeDots;
    public Sprite greenDotSprite;

    #endregion

    /// <summary>
    /// Purchase popup toggled by ShowInAppPopUp and CloseInAppPopUp.
    /// </summary>
    public GameObject inaapPopup;

    #region Unity Lifecycle Methods
    /// <summary>
    /// Subscribes the coin reward while this object is active. It is paired with OnDisable, so
    /// repeated enable cycles do not stack subscriptions that would pay the reward several times
    /// per video.
    /// </summary>
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += RewardAfterVideo;
    }

    /// <summary>
    /// Runs when CloseUpgradeMenun deactivates the object and on destruction, so rewards completed
    /// while the screen is closed are not handled by this class.
    /// </summary>
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardAfterVideo;
    }

    /// <summary>
    /// Adds 50 coins to the saved balance each time ConsoliAds reports a completed rewarded video,
    /// then refreshes the shared coin label. Example: a balance of 120 becomes 170.
    /// </summary>
    void RewardAfterVideo()
    {
        PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) + 50);
        // The coin counter Text is the first child of the first child of the CoinsFF singleton's
        // transform. The label is refilled from PlayerPrefs after the write, so it shows the
        // stored value rather than a separately tracked count.
        CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
    }


    /// <summary>
    /// Opens on the equipment tab, restores every item's widgets from saved levels and hides the
    /// refusal popup.
    /// </summary>
    void Start()
    {
        equipmentMenu.SetActive(true);
        ingredientMenu.SetActive(false);
        // The restore methods only act on items at levels 1 to 3. At level 0 the labels, dots and
        // buttons keep whatever the scene set up, so the level-0 price text must be entered in the
        // scene.
        EquipmentStartUpGradeController();
        IngredientStartUpGradeController();
        enoughCoins.SetActive(false);
    }

    #endregion

    #region Main Canvas Management
    /// <summary>
    /// Tab switch called from UI buttons: "E" shows equipment and "I" shows ingredients. Any other
    /// string leaves both panels as they are.
    /// </summary>
    public void MenuClick(string menuName)
    {
        if(menuName == "E")
        {
            equipmentMenu.SetActive(true);
            ingredientMenu.SetActive(false);
        }
        else if(menuName == "I")
        {
            equipmentMenu.SetActive(false);
            ingredientMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the next level of the equipment item named by the UI string. Each case reads the saved
    /// level and compares the balance with the price at that level's index. On success it saves the
    /// new level, subtracts the price, shows the following price or an empty label, refreshes the
    /// coin label and greens the owned dots. An unknown name falls to default and does nothing.
    /// </summary>
    public void EquipmentUpgradeItems(string itemName)
    {
        switch (itemName)
        {
            case "Grill":
                // Worked example with grillUpdatePrices {100, 200, 300}, 250 coins and level 0:
                // this branch runs, the level becomes 1, the balance becomes 150, the label shows
                // 200 and dot 0 turns green. A second click at level 1 fails 150 >= 200 and
                // reaches the else branch.
                if (PlayerPrefs.GetInt("GrillUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 1);
                    // The condition above has already checked the balance against this price, so
                    // with non-negative prices the stored balance cannot drop below zero on this
                    // path.
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[0]);
                    // The label now shows the cost at index 1, which the next click will compare
                    // against.
                    grillPrice.text = (grillUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("GrillUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[1]);
                    grillPrice.text = (grillUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    // All owned dots are set again, not just the new one, so the row is right even
                    // if earlier dots were never greened in this session.
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("GrillUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[2]);
                    // No price exists beyond level 3, so the label is blanked and the buy button
                    // below is hidden.
                    grillPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    grillUpgradeButton.SetActive(false);
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                    grillUpgradeDOts[2].sprite = greenDotSprite;
                }
                else
                {
                    // Reached when coins are short, when the saved level is already 3, and for any
                    // saved value outside 0 to 2, so the same popup covers all of these cases.
                    enoughCoins.SetActive(true);
                }
                break;
            case "Juice Machine":
                // The saved key "JuiceMahineUpgrade" is also read by
                // EquipmentStartUpGradeController. If it were renamed in one place only, the
                // restore would read a different level from the one purchases write.
                if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF)>= juiceMachineUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[0]);
                    juiceMachinePRice.text = (juiceMachineUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[1]);
                    juiceMachinePRice.text = (juiceMachineUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[2]);
                    juiceMachinePRice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeButton.SetActive(false);
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            case "Plate":
                if (PlayerPrefs.GetInt("PlateUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[0])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[0]);
                    platePrice.text = (platePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("PlateUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF)>= platePrices[1])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[1]);
                    platePrice.text = (platePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("PlateUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[2])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[2]);
                    platePrice.text = string.Empty;
                    plateUpgradeButton.SetActive(false);
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                    plateUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            // The UI must pass exactly "Fires Machine" to reach this case. The level is stored
            // under "FriesMachineUpgrade", and the level-3 branch hides friesUpgradeButton.
            case "Fires Machine":
                if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[0])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[0]);
                    friesMachinePrice.text = (friesMachinePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("FriesMachineUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[1])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[1]);
                    friesMachinePrice.text = (friesMachinePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("FriesMachineUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[2])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[2]);
                    friesMachinePrice.text = string.Empty;
                    friesUpgradeButton.SetActive(false);
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                    friesMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            // Unmatched names are ignored without showing any popup.
            default:
                break;
        }
    }

    /// <summary>
    /// Ingredient counterpart of EquipmentUpgradeItems, with the same level check, price
    /// subtraction and widget refresh for each item. The cases are "Burger", "HotDog", "Juice" and
    /// "Fries"; an unmatched name does nothing.
    /// </summary>
    public void IngredientUpgradeItems (string itemName)
    {
        switch (itemName)
        {
            case "Burger":
                if (PlayerPrefs.GetInt("BurgerUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[0]);
                    burgerPrice.text = (burgerUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("BurgerUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[1]);
                    burgerPrice.text = (burgerUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("BurgerUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[2]);
                    burgerPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeButton.SetActive(false);
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                    burgerUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    // As in the equipment branches, this covers both a short balance and an item
                    // already at level 3.
                    enoughCoins.SetActive(true);
                }
                break;
            case "HotDog":
                if (PlayerPrefs.GetInt("HotDogUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[0]);
                    hotDogPrice.text = (hotDogUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("HotDogUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[1]);
                    hotDogPrice.text = (hotDogUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("HotDogUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[2]);
                    hotDogPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeButton.SetActive(false);
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                    hotDogUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            case "Juice":
                if (PlayerPrefs.GetInt("JuiceUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF)>= juiceUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[0]);
                    juicePrice.text = (juiceUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("JuiceUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[1]);
                    juicePrice.text = (juiceUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("JuiceUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF)>= juiceUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[2]);
                    juicePrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeButton.SetActive(false);
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                    juiceUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            case "Fries":
                // Fries takes its prices from firesUpdatePrices and hides firesUpgradeButton at
                // level 3, while its label and dots are friesPrice and friesUpgradeDots. The
                // restore method uses the same pairing.
                if (PlayerPrefs.GetInt("FriesUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[0]);
                    friesPrice.text = (firesUpdatePrices[1].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("FriesUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[1]);
                    friesPrice.text = (firesUpdatePrices[2].ToString());
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("FriesUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF)>= firesUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[2]);
                    friesPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    firesUpgradeButton.SetActive(false);
                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                    friesUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region UI Methods

    /// <summary>
    /// Rebuilds the equipment widgets from saved levels without charging anything. Each item's
    /// chain mirrors the purchase branches: level n shows the price at index n and n green dots,
    /// and level 3 shows a blank label and no button. Called once from Start so the screen reflects
    /// progress saved in earlier sessions.
    /// </summary>
    void EquipmentStartUpGradeController()
    {
        // Level 0 and any saved value above 3 match no branch and leave the grill widgets
        // untouched.
        if (PlayerPrefs.GetInt("GrillUpgrade") == 1)
        {
            grillPrice.text = grillUpdatePrices[1].ToString();
            grillUpgradeDOts[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 2)
        {
            grillPrice.text = grillUpdatePrices[2].ToString();
            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 3)
        {
            // A maxed item gets the same end state as the third purchase branch: a blank label, a
            // hidden button and all three dots green.
            grillPrice.text = string.Empty;
            grillUpgradeButton.SetActive(false);
            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
            grillUpgradeDOts[2].sprite = greenDotSprite;
        }

        // Each item is checked on its own, so one item's level never changes another item's
        // widgets.
        if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[1].ToString();
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[2].ToString();
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 3)
        {
            juiceMachinePRice.text = string.Empty;
            juiceMachineUpgradeButton.SetActive(false);
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
            juiceMachineUpgradeDots[2].sprite = greenDotSprite;
        }

        if (PlayerPrefs.GetInt("PlateUpgrade") == 1)
        {
            platePrice.text = platePrices[1].ToString();
            plateUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 2)
        {
            platePrice.text = platePrices[2].ToString();
            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 3)
        {
            platePrice.text = string.Empty;
            plateUpgradeButton.SetActive(false);
            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
            plateUpgradeDots[2].sprite = greenDotSprite;
        }

        if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 1)
        {
            friesMachinePrice.text = friesMachinePrices[1].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 2)
        {
            friesMachinePrice.text = friesMachinePrices[2].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 3)
        {
            friesMachinePrice.text = string.Empty;
            friesUpgradeButton.SetActive(false);
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;
            friesMachineUpgradeDots[2].sprite = greenDotSprite;
        }
    }

    /// <summary>
    /// Ingredient counterpart of EquipmentStartUpGradeController, covering Burger, HotDog, Juice
    /// and Fries with the same mapping from level to widgets.
    /// </summary>
    void IngredientStartUpGradeController()
    {
        if (PlayerPrefs.GetInt("BurgerUpgrade") == 1)
        {
            burgerPrice.text = burgerUpdatePrices[1].ToString();
            burgerUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("BurgerUpgrade") == 2)
        {
            burgerPrice.text = burgerUpdatePrices[2].ToString();
            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("BurgerUpgrade") == 3)
        {
            // Here the button is hidden after the dots are set, unlike the other items; the order
            // does not change the result.
            burgerPrice.text = string.Empty;
            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
            burgerUpgradeDots[2].sprite = greenDotSprite;
            burgerUpgradeButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("HotDogUpgrade") == 1)
        {
            hotDogPrice.text = hotDogUpdatePrices[1].ToString();
            hotDogUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("HotDogUpgrade") == 2)
        {
            hotDogPrice.text = hotDogUpdatePrices[2].ToString();
            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("HotDogUpgrade") == 3)
        {
            hotDogPrice.text = string.Empty;
            hotDogUpgradeButton.SetActive(false);
            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
            hotDogUpgradeDots[2].sprite = greenDotSprite;
        }

        if(PlayerPrefs.GetInt("JuiceUpgrade") == 1)
        {
            juicePrice.text = juiceUpdatePrices[1].ToString();
            juiceUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("JuiceUpgrade") == 2)
        {
            juicePrice.text = juiceUpdatePrices[2].ToString();
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("JuiceUpgrade") == 3)
        {
            juicePrice.text = string.Empty;
            juiceUpgradeButton.SetActive(false);
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
            juiceUpgradeDots[2].sprite = greenDotSprite;
        }

        if(PlayerPrefs.GetInt("FriesUpgrade") == 1)
        {
            friesPrice.text = firesUpdatePrices[1].ToString();
            friesUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("FriesUpgrade") == 2)
        {
            friesPrice.text = firesUpdatePrices[2].ToString();
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("FriesUpgrade") == 3)
        {
            friesPrice.text = string.Empty;
            firesUpgradeButton.SetActive(false);
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
            friesUpgradeDots[2].sprite = greenDotSprite;
        }

    }
     /// <summary>
     /// Closes the upgrade screen, then calls UpdradeItemController and GrillUpgraded on the
     /// LockManager singleton. Any levels bought here have already been saved to PlayerPrefs before
     /// these calls.
     /// </summary>
     public void CloseUpgradeMenun()
    {
        // Deactivating this object triggers OnDisable, which removes the video reward subscription
        // until the screen is enabled again.
        this.gameObject.SetActive(false);
        LockManager.Instance.UpdradeItemController();
        LockManager.Instance.GrillUpgraded();
    }

    /// <summary>
    /// Dismisses the refusal popup shown by the upgrade handlers.
    /// </summary>
    public void OkButton()
    {
        enoughCoins.SetActive(false);
    }

    /// <summary>
    /// Shows a Kidoz rewarded video if one is loaded, otherwise asks ConsoliAds to show one with
    /// argument 3. This class handles only the ConsoliAds completion event, which pays 50 coins
    /// through RewardAfterVideo.
    /// </summary>
    public void WatchVideoToEarnFiftyCoins()
    {
        if (KidozSDK.Kidoz.getIsRewardedLoaded())
        {
            KidozSDK.Kidoz.showRewarded();
        }
        else
        {
            ConsoliAds.Instance.ShowRewardedVideo(3);
        }

    }

    /// <summary>
    /// Forwards the request to the InAppPurchases singleton; this class does not change the coin
    /// balance or its label here.
    /// </summary>
    public void PurchaseThousandCoins()
    {
       InAppPurchases.Instance.PurchaseThousandCoins();
    }

    /// <summary>
    /// Also forwarded to InAppPurchases, with no local state change.
    /// </summary>
    public void PurchaseRemoveAd()
    {
        InAppPurchases.Instance.purchaseRemoveAds();
    }

    /// <summary>
    /// Forwards the restore request to InAppPurchases.
    /// </summary>
    public void Restore()
    {
        InAppPurchases.Instance.RestorePurchases();
    }

    /// <summary>
    /// Shows the purchase popup; CloseInAppPopUp hides it again.
    /// </summary>
    public void ShowInAppPopUp()
    {
        inaapPopup.SetActive(true);
    }

    public void CloseInAppPopUp()
    {
        inaapPopup.SetActive(false);
    }
    #endregion

}
