/*
 * Holds gameplay timings, prices and the PlayerPrefs key strings used across the game. The fields
 * are static but not const, so other code can change them at run time.
 */
using UnityEngine;

// All Constants of the game are set here 

public class Constants
{

    //cooking and picking time of items
    // for vegitable 
    public static float cookingTimeOfVegitable = 10f;
    public static float PickTimeOfVegitable = 15f;

    //for fries
    public static float cookingfTimeOfFries = 10f;

    //for Steak
    public static float cookingfTimeOfSteak = 10f;
    public static float pickTimeOfSteak = 15f;

    //espetada
    public static float cookingfTimeOfEspetada = 10f;
    public static float pickTimeOfEspetada = 15f;

    //filling time of glass 
    public static float glassFillingTime = 7f;

    public static int coinsRequiredForAutoTrash = 100;
    public static int coinsRequiredForTimeStopOfOrder = 100;
    public static int trashedCoins = 10;

    public static int priceOfMeatStove = 100;
    public static int priceOfVegiStove = 50;

    public static int price40 = 40;
    public static int price50 = 50;
    public static int price60 = 60;
    public static int price70 = 70;
    public static int price100 = 100;

    //Constant strings are here
    //For Sound Sources
    public static string soundSource = "SoundSource";
    /// <summary>
    /// These strings are PlayerPrefs keys, and saved values live under the exact text. Editing a
    /// string leaves earlier saves stranded under the old key. SoundSource and MusicSource are read
    /// with a default of 1, which means on.
    /// </summary>
    public static string musicSource = "MusicSource";
    public static string currentLevel = "CurrentLevel";
    public static string currentLevelFF = "CurrentLevelFF";
    public static string totalCoins = "TotalCoins";
    public static string totalCoinsFF = "TotalCoinsFF";
    public static string totalScore = "TotalScore";
    public static string highScore = "HighScore";
    public static string highScoreFF = "HighScoreFF";

    //totorial Constants
    public static string tappedOnPlate = "tappedOnPlate";
    /// <summary>
    /// Where a field name and its text differ, as with DragFriesOnOrder, the text is what gets
    /// stored, so keep the text unchanged.
    /// </summary>
    public static string tappedOnPatty = "tappedOnPatty";
    public static string tappedOnSausage = "tappedOnSausage";
    public static string tappedOnFryer = "tappedOnFryer";
    public static string tappedOnBurger = "tappedOnBurger";
    public static string DragFriesOnOrder = "DragFriesOnOrders";
    public static string pattyCookedDropOnPlate = "pattyCookedDropOnPlate";
    public static string dragAndDropPlateOnOrder = "dragAndDropPlateOnOrder";
    //Totorial for Upper Vegees Tubes
    public static string steakTotrial = "SteakTotorial";
    public static string vegiTotrial = "VegiTotorial";
    public static string vegiCookTotrial = "VegiCookTotorial";
    public static string platePlaceTotrial = "PlatePlaceTotorial";
    public static string steakCookTotrial = "SteakCookTotorial";
    public static string steakBurnTotrial = "SteakBurnTotorial";
    public static string vegiBurnTotrial = "VegiBurnTotorial";
    /// <summary>
    /// Bowl sets this key to 1 the first time the rice bowl is pressed.
    /// </summary>
    public static string riceFillTotrial = "RiceFillTotorial";
    /// <summary>
    /// GameManager sets this key to 1 at start when everything has been purchased.
    /// </summary>
    public static string tapOnEspetadaTotrial = "TopOnEspetadaTotorial";

    /// <summary>
    /// GameManager reads this with a default of 0, and a saved 1 makes it unlock everything at
    /// start.
    /// </summary>
    public static string purchaseEverything = "PurchaseEverything";
	
}
