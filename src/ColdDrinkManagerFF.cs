using UnityEngine;

/// <summary>
/// Routes glass events between the drink dispensers and FFGameManager.
/// </summary>
public class ColdDrinkManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject[] coldDrinks;
    public GameObject[] glassPlaces;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void glassHasBeenFilled(GameObject glass)
    {
        // Hands the filled glass, not the dispenser, to the game manager.
        ffGameManager.PickItemFromColdDrinkGM(glass.GetComponent<ColdDrinkFF>().glassToBeFilled);
    }
    public void glassHasBeenPlacedCDM(int glassNumber)
    {

    }
    /// <summary>
    /// glassNumber indexes coldDrinks and must be in range.
    /// </summary>
    public void placeOtherGlassForFilledCDM(int glassNumber)
    {
        coldDrinks[glassNumber].GetComponent<ColdDrinkFF>().fillOtherGlass();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
