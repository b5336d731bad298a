/*
 * Relays between dragged items and GameManager: drops go up to GameManager, and its decisions come
 * back down to the item's ItemDrag or to the bowl.
 */
using UnityEngine;

public class TableManager : MonoBehaviour {

    public GameManager gameManager;
    public GameObject bowl;
    // Use this for initialization
    void Start () {
		
	}
    public void itemHasBeenDroped(GameObject dropedItem)
    {
        gameManager.actionAgainstItemHasBeenDropedGM(dropedItem);
    }
    public void placeItemOnOriginalPlaceTM (GameObject dropedItem)
    {
        dropedItem.GetComponent<ItemDrag>().placeItemOnOriginalPlace(dropedItem);
    }
    public void ItemHasBeenCookedTM(GameObject cookedItem)
    {
        // A cooked item and a cold-drink glass both become draggable the same way, by setting
        // isMoveable.
        cookedItem.GetComponent<ItemDrag>().itemCanMove();
    }
    public void trashItemTM(GameObject trashedItem)
    {
        trashedItem.GetComponent<ItemDrag>().trashItem(trashedItem);
    }
    public void ricePlacedShowRiceBowlTM()
    {
        bowl.GetComponent<Bowl>().ricePlacedShowRiceBowl();
    }
    public void PickItemFromColdDrinkTM(GameObject glassOfColdDrink)
    {
        glassOfColdDrink.GetComponent<ItemDrag>().itemCanMove();
    }
    // Update is called once per frame
    void Update () {
		
	}
}
