using UnityEngine;

/// <summary>
/// Applies the saved upgrade levels (0 to 3) of the shop: upgraded machines work faster and
/// upgraded ingredients and plates earn more per order. Applied when the kitchen loads and when
/// the shop closes.
/// </summary>
public class LockManager : MonoBehaviour
{
    public static LockManager Instance;

    /// <summary>
    /// Coins added per upgrade level to an order that wants that part.
    /// </summary>
    public int coinsPerUpgradeLevel = 5;

    public int burgerLevel, hotDogLevel, juiceLevel, friesLevel, plateLevel;

    // The kitchen's own times before any upgrade, restored when this kitchen goes.
    static readonly float defaultGlassFillingTime = Constants.glassFillingTime;
    static readonly float defaultFriesCookingTime = Constants.cookingfTimeOfFries;
    static readonly float defaultGrillCookingTime = Constants.cookingfTimeOfSteak;

    void Awake()
    {
        Instance = this;
        UpdradeItemController();
        GrillUpgraded();
    }

    /// <summary>
    /// Juice machine: a glass fills one second faster per level (7 s down to 4 s). Fries machine:
    /// fries cook two seconds faster per level (10 s down to 4 s). Ingredients and plates: their
    /// levels raise the reward of the orders that want them. Times stay whole seconds, as the
    /// countdowns need.
    /// </summary>
    public void UpdradeItemController()
    {
        Constants.glassFillingTime = defaultGlassFillingTime - upgradeLevel("JuiceMahineUpgrade");
        Constants.cookingfTimeOfFries = defaultFriesCookingTime - 2 * upgradeLevel("FriesMachineUpgrade");
        plateLevel = upgradeLevel("PlateUpgrade");
        burgerLevel = upgradeLevel("BurgerUpgrade");
        hotDogLevel = upgradeLevel("HotDogUpgrade");
        juiceLevel = upgradeLevel("JuiceUpgrade");
        friesLevel = upgradeLevel("FriesUpgrade");
    }

    /// <summary>
    /// Grill: a patty or sausage cooks two seconds faster per level (10 s down to 4 s).
    /// </summary>
    public void GrillUpgraded()
    {
        Constants.cookingfTimeOfSteak = defaultGrillCookingTime - 2 * upgradeLevel("GrillUpgrade");
    }

    /// <summary>
    /// Extra coins for an order from the ingredient and plate levels; a burger and a hot dog each
    /// come on a plate.
    /// </summary>
    public int rewardBonus(bool hasBurger, bool hasHotDog, bool hasDrink, bool hasFries)
    {
        int levels = 0;
        if (hasBurger)
        {
            levels += burgerLevel + plateLevel;
        }
        if (hasHotDog)
        {
            levels += hotDogLevel + plateLevel;
        }
        if (hasDrink)
        {
            levels += juiceLevel;
        }
        if (hasFries)
        {
            levels += friesLevel;
        }
        return levels * coinsPerUpgradeLevel;
    }

    int upgradeLevel(string key)
    {
        return Mathf.Clamp(PlayerPrefs.GetInt(key, 0), 0, 3);
    }

    void OnDestroy()
    {
        // A newer kitchen's LockManager has already applied its own levels.
        if (Instance != this)
        {
            return;
        }
        Constants.glassFillingTime = defaultGlassFillingTime;
        Constants.cookingfTimeOfFries = defaultFriesCookingTime;
        Constants.cookingfTimeOfSteak = defaultGrillCookingTime;
    }
}
