/*
 * Routes drops between GameManager, the counter placements and the plates standing on them. The
 * tag number links everything: platePlacements and plates are both indexed by it. Drop checks
 * write GameManager.setTriggerFlag: 1 for a plate put on the counter, 2 otherwise, and 3 for an
 * item no plate can take. Placement requests then go to the first free or overlapped target, and
 * anything refused is returned through GameManager.
 */
using UnityEngine;
using LitJson;

public class PlateManager : MonoBehaviour
{
    public GameManager gameManager;
    /// <summary>
    /// Plates on the counter, indexed by tag 0–2; Start replaces any inspector value with three
    /// empty slots.
    /// </summary>
    public GameObject[] plates;
    public GameObject[] platePlacements;

    void Start()
    {
        plates = new GameObject[3];
    }

    /// <summary>
    /// Writes setTriggerFlag on every pass until the break. With three placements and a plate over
    /// placement 1, pass 0 writes 2, then pass 1 writes 1 and stops. A drop matching no placement
    /// ends at 2.
    /// </summary>
    public void checkIfTriggerIsOnPM(GameObject dropedItem)
    {
        int totalPlatePlaces = platePlacements.Length;
        for (int i = 0; i < totalPlatePlaces; i++)
        {
            if (dropedItem.GetComponent<ItemSpecifications>().isPlacedOnPlate == false)
            {
                if (platePlacements[i].GetComponent<PlatePlacement>().isFilled == false && platePlacements[i].GetComponent<TriggerScript>().isTrigger == true)
                {
                    if (dropedItem.GetComponent<ItemSpecifications>().isPlate == true || dropedItem.GetComponent<ItemSpecifications>().isEspetadaPlate == true)
                    {
                        gameManager.placePlateOnCounterForServeOrderGM(dropedItem);
                        // The plate is stored under its tag, which must parse to 0–2.
                        plates[int.Parse(dropedItem.tag)] = dropedItem;
                        gameManager.setTriggerFlag = 1;
                        break;
                    }
                    else
                    {
                        gameManager.setTriggerFlag = 2;
                    }
                }
                else
                {
                    gameManager.setTriggerFlag = 2;
                }
            }
            else
            {
                gameManager.setTriggerFlag = 2;
            }
        }
    }

    /// <summary>
    /// Sets flag 2 and passes the item to GameManager once some plate is overlapped and the item is
    /// cooked and not burned. Empty slots, plates that are not overlapped and unfit items leave the
    /// flag at 3.
    /// </summary>
    public void checkIfItemCanPlaced(GameObject itemForPlacement)
    {
        for (int i = 0; i < 3; i++)
        {
            if (plates[i] != null)
            {
                if (plates[i].GetComponent<PlateTrigger>().isTrigger == true)
                {
                    if (itemForPlacement.GetComponent<ItemSpecifications>().isCooked == true && itemForPlacement.GetComponent<ItemSpecifications>().isBurned == false)
                    {
                        gameManager.placeItemForServeOrderGM(itemForPlacement);
                        gameManager.setTriggerFlag = 2;
                        break;
                    }
                    else
                    {
                        gameManager.setTriggerFlag = 3;
                    }
                }
                else
                {
                    gameManager.setTriggerFlag = 3;
                }
            }
            else
            {
                gameManager.setTriggerFlag = 3;
            }
        }
    }

    /// <summary>
    /// Takes the first free placement that is under the plate, or returns the plate if none is.
    /// PlatePlacement can still return it when the order type differs from the plate's name.
    /// </summary>
    public void placePlateOnCounterForServeOrderPM(GameObject plateForServeOrder)
    {
        bool placeIsEmpty = false;

        int totalPlatePlaces = platePlacements.Length;
        for (int i = 0; i < totalPlatePlaces; i++)
        {
            if (platePlacements[i].GetComponent<PlatePlacement>().isFilled == false && platePlacements[i].GetComponent<TriggerScript>().isTrigger == true)
            {
                platePlacements[i].GetComponent<PlatePlacement>().placePlateOnCounterForServeOrder(plateForServeOrder);
                placeIsEmpty = true;
                break;
            }
        }

        if (placeIsEmpty == false)
        {
            gameManager.placeItemOnOriginalPlcaeGM(plateForServeOrder);
        }
    }

    /// <summary>
    /// The first plate the item is over takes it. It goes back only if no plate took it.
    /// </summary>
    public void placeItemForServeOrderPM(GameObject itemForPlacmentOnOrder)
    {
        bool placeIsEmpty = false;

        for (int i = 0; i < 3; i++)
        {
            if (plates[i] != null && plates[i].GetComponent<PlateTrigger>().isTrigger == true)
            {
                // An uncooked or burned item fails this test for every plate, so it always ends up
                // returned.
                if (itemForPlacmentOnOrder.GetComponent<ItemSpecifications>().isCooked == true && itemForPlacmentOnOrder.GetComponent<ItemSpecifications>().isBurned == false)
                {
                    plates[i].GetComponent<Plate>().placeOrderItemOnPlate(itemForPlacmentOnOrder);
                    placeIsEmpty = true;
                    break;
                }
            }
        }

        if (placeIsEmpty == false)
        {
            gameManager.placeItemOnOriginalPlcaeGM(itemForPlacmentOnOrder);
        }
    }

    /// <summary>
    /// The order JSON is stored on the placement with the same number and later handed to whichever
    /// plate is put there.
    /// </summary>
    public void sendItemsName(JsonData orderArray, int plateNumber)
    {
        platePlacements[plateNumber].GetComponent<PlatePlacement>().getItemsName(orderArray);
    }

    /// <summary>
    /// The plate's tag picks both the placement that positions the item and the order number
    /// reported to GameManager.
    /// </summary>
    public void PlaceOrderItemOnPlacePM(GameObject itemForPlaceOnPlate, GameObject plateItself, int numberOfPlaceMent)
    {
        platePlacements[int.Parse(plateItself.tag)].GetComponent<PlatePlacement>().placementsOfOrderItem(itemForPlaceOnPlate, plateItself, numberOfPlaceMent);
        gameManager.itemForOrderHasBeenPlacedGM(itemForPlaceOnPlate, int.Parse(plateItself.tag));
    }

    public void placeItemOnOriginalPlacePM(GameObject itemForPlaceOnPlate)
    {
        gameManager.placeItemOnOriginalPlcaeGM(itemForPlaceOnPlate);
    }

    public void doEmptyTypeOfPlatePM(int plateNumber)
    {
        platePlacements[plateNumber].GetComponent<PlatePlacement>().doEmptyTypeOfPlate();
    }

    public void doChangesOnGrillPM(GameObject itemForPlaceOnPlate)
    {
        gameManager.doChangesOnGrillGM(itemForPlaceOnPlate);
    }

    public void ricePlacedShowRiceBowlPM()
    {
        gameManager.ricePlacedShowRiceBowlGM();
    }

    public void doChangesOnPlatePM(int orderNumber)
    {
        platePlacements[orderNumber].GetComponent<PlatePlacement>().doChangesOnPlate();
    }

    public void orderHasBeenCompleted(int orderNumber)
    {
        gameManager.orderServedGM(orderNumber);
    }

    /// <summary>
    /// Turns the tray trigger off and marks the placement not filled, so another plate can be put
    /// there.
    /// </summary>
    public void doOffTray(int trayNumber)
    {
        platePlacements[trayNumber].GetComponent<TriggerScript>().doOffTray();
        platePlacements[trayNumber].GetComponent<PlatePlacement>().doChangesOnPlate();
    }

    /// <summary>
    /// Empty slots are skipped, and a destroyed plate also compares equal to null through Unity's
    /// overloaded ==.
    /// </summary>
    public void destroyPlateTimeOutPM(int plateNumber)
    {
        if (plates[plateNumber] != null)
        {
            plates[plateNumber].GetComponent<Plate>().destroyPlateTimeOut();
        }
    }

    public void placeGlassForFill(int glassNumber)
    {
        gameManager.glassHasBeenPlaceGM(glassNumber);
    }
}
