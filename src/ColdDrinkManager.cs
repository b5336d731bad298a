/*
 * Relays between the dispensers and GameManager. A full glass is handed on to be picked up, and a
 * newly placed glass makes the dispenser at that index in coldDrinks pour again.
 */
using UnityEngine;

public class ColdDrinkManager : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject[] coldDrinks;
    public GameObject[] glassPlaces;

    void Start()
    {

    }

    //called when a glass on the machine is full
    public void glassHasBeenFilled(GameObject glass)
    {
        gameManager.PickItemFromColdDrinkGM(glass.GetComponent<ColdDrink>().glassToBeFilled);
    }

    public void glassHasBeenPlacedCDM(int glassNumber)
    {
        gameManager.glassHasBeenPlaceGM(glassNumber);
    }

    public void placeOtherGlassForFilledCDM(int glassNumber)
    {
        coldDrinks[glassNumber].GetComponent<ColdDrink>().fillOtherGlass();
    }

    void Update()
    {

    }
}
