/*
 * Matches an item dropped by the player against the customer orders, and starts new orders.
 * itemForServeOrderOM walks the orders array and checks only orders whose OrderTriggerFF reports
 * an overlapping item. It compares the item with that order's contents. On a match it tells the
 * order to remove the served part, asks ffGameManager to restock the slot named by the item's tag,
 * destroys the item and writes result code 2 or 3 to setTriggerOfGameManager. loadOrderOM fills an
 * order slot and cycles the customer number, while the remaining methods pass order endings on to
 * ffGameManager.
 */
using UnityEngine;

public class OrderManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    /// <summary>
    /// Order slots. Every element needs OrderTriggerFF and OrderFF components, because each method
    /// reads them without a null check.
    /// </summary>
    public GameObject[] orders;

    /// <summary>
    /// Customer look for the next loaded order. It starts at 0 and loadOrderOM cycles it through 0
    /// to 4.
    /// </summary>
    int numberForAppearanceOfCutomers;

    void Start()
    {

    }
    /// <summary>
    /// The item must carry ItemSpecificationsFF, plates must also carry PlateFF, and the tag must
    /// be a whole number, because int.Parse on the tag throws FormatException otherwise.
    /// </summary>
    public void itemForServeOrderOM(GameObject dropedItemForServeOrder)
    {
        int ordersLenth = orders.Length;
        // Declared once per call, outside the order loop. It counts the plate entries found in the
        // order being checked.
        int burgerHotDogCounter = 0;

        for (int j = 0; j < ordersLenth; j++)
        {
            // Only an order the item currently overlaps is checked, so an item dropped outside
            // every order serves nothing.
            if (orders[j].GetComponent<OrderTriggerFF>().isEnterOtherItem)
            {
                if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isPlate)
                {
                    if (dropedItemForServeOrder.GetComponent<PlateFF>().isHotDogPlate)
                    {
                        if (orders[j].GetComponent<OrderFF>().hotDogDataInfo.Count > 0)
                        {
                            // Counts the plate's real ingredients. Entries equal to the
                            // placeholder "hot Dog Item" are empty spots, and both loops skip
                            // them. Both loops take their bound from placedItems, so
                            // hotDogInformations must be at least that long.
                            int numOfitemOnPlate = 0;

                            for (int p = 0; p < dropedItemForServeOrder.GetComponent<PlateFF>().placedItems.Length; p++)
                            {
                                if (dropedItemForServeOrder.GetComponent<PlateFF>().hotDogInformations[p] != "hot Dog Item")
                                {
                                    numOfitemOnPlate++;
                                }
                            }
                            for (int i = 0; i < dropedItemForServeOrder.GetComponent<PlateFF>().placedItems.Length; i++)
                            {
                                if (dropedItemForServeOrder.GetComponent<PlateFF>().hotDogInformations[i] != "hot Dog Item")
                                {
                                    if (orders[j].GetComponent<OrderFF>().hotDogDataInfo.Contains(dropedItemForServeOrder.GetComponent<PlateFF>().hotDogInformations[i]))
                                    {
                                        burgerHotDogCounter++;
                                        // Serving needs the counter to equal both the plate's
                                        // ingredient count and the length of the order's list.
                                        // Example: plate entries A, placeholder, B give a count of
                                        // 2. An order of A and B reaches 2 at B and is served,
                                        // while an order of A, B and C stays at 2 against 3 and is
                                        // not served.
                                        if (burgerHotDogCounter == numOfitemOnPlate && burgerHotDogCounter == orders[j].GetComponent<OrderFF>().hotDogDataInfo.Count)
                                        {
                                            orders[j].GetComponent<OrderFF>().hotDogRecievedRemoveIt();
                                            ffGameManager.doChangesOnPlateGM(int.Parse(dropedItemForServeOrder.tag));
                                            Destroy(dropedItemForServeOrder);
                                            // Cleared so this order no longer counts as holding an
                                            // item on the next drop.
                                            orders[j].GetComponent<OrderTriggerFF>().isEnterOtherItem = false;
                                            ffGameManager.setTriggerOfGameManager = 2;// 2 means true for that variable true means order has served
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ffGameManager.setTriggerOfGameManager = 3;//3 means false for that variable true means order has not served
                                        // A single plate ingredient missing from the order ends
                                        // the check of this order.
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ffGameManager.setTriggerOfGameManager = 3;//3 means false for that variable true means order has not served
                            // This break leaves the order loop itself, so an overlapped order
                            // without a hot dog ends the search and later orders are not tried.
                            break;
                        }
                    }
                    else if (dropedItemForServeOrder.GetComponent<PlateFF>().isBurgerPlate)
                    {

                        if (orders[j].GetComponent<OrderFF>().burgerDataInfo.Count > 0)
                        {
                            // Same matching as the hot dog branch, using "Burger Item" as the
                            // empty-spot placeholder and the burger lists of the plate and the
                            // order.
                            int numOfitemOnPlate = 0;

                            for (int p = 0; p < dropedItemForServeOrder.GetComponent<PlateFF>().placedItems.Length; p++)
                            {
                                if (dropedItemForServeOrder.GetComponent<PlateFF>().burgerInformations[p] != "Burger Item")
                                {
                                    numOfitemOnPlate++;
                                }
                            }
                            for (int i = 0; i < dropedItemForServeOrder.GetComponent<PlateFF>().placedItems.Length; i++)
                            {
                                if (dropedItemForServeOrder.GetComponent<PlateFF>().burgerInformations[i] != "Burger Item")
                                {
                                    if (orders[j].GetComponent<OrderFF>().burgerDataInfo.Contains(dropedItemForServeOrder.GetComponent<PlateFF>().burgerInformations[i]))
                                    {

                                        burgerHotDogCounter++;
                                        if (burgerHotDogCounter == numOfitemOnPlate && burgerHotDogCounter == orders[j].GetComponent<OrderFF>().burgerDataInfo.Count)
                                        {
                                            orders[j].GetComponent<OrderFF>().burgerRecievedRemoveit();
                                            ffGameManager.doChangesOnPlateGM(int.Parse(dropedItemForServeOrder.tag));
                                            Destroy(dropedItemForServeOrder);
                                            orders[j].GetComponent<OrderTriggerFF>().isEnterOtherItem = false;
                                            ffGameManager.setTriggerOfGameManager = 2;
                                            return;

                                        }
                                    }
                                    else
                                    {
                                        ffGameManager.setTriggerOfGameManager = 3;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ffGameManager.setTriggerOfGameManager = 3;
                            // As in the hot dog branch, this break ends the whole order search.
                            break;
                        }
                    }
                }
                else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isColdDrink)
                {

                    // Drinks and fries match on the object name alone. The return ends the order
                    // search, so the served result of 2 stays set.
                    if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().name == orders[j].GetComponent<OrderFF>().coldDrink)
                    {
                        orders[j].GetComponent<OrderFF>().drinkRecievedRemoveIt();
                        // Drinks hand their tag to placeGlassForRefillGM and fries hand theirs to
                        // placeFriesForRefillGM, while plates go through doChangesOnPlateGM.
                        ffGameManager.placeGlassForRefillGM(int.Parse(dropedItemForServeOrder.tag));
                        Destroy(dropedItemForServeOrder);
                        orders[j].GetComponent<OrderTriggerFF>().isEnterOtherItem = false;
                        ffGameManager.setTriggerOfGameManager = 2;
                        return;

                    }


                }
                else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().isFries)
                {

                    if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF>().name == orders[j].GetComponent<OrderFF>().fries)
                    {
                        orders[j].GetComponent<OrderFF>().friesRecievedRemoveIt();
                        ffGameManager.placeFriesForRefillGM(int.Parse(dropedItemForServeOrder.tag));
                        Destroy(dropedItemForServeOrder);
                        orders[j].GetComponent<OrderTriggerFF>().isEnterOtherItem = false;
                        ffGameManager.setTriggerOfGameManager = 2;
                        return;

                    }


                }
            }
            // A drop that served no order is marked not served.
            ffGameManager.setTriggerOfGameManager = 3;
        }
    }
    /// <summary>
    /// Calls terminateOrder on every slot, whether or not the slot is active.
    /// </summary>
    public void termiateOrdersTomeOutOM()
    {
        int ordersLenth = orders.Length;

        for (int j = 0; j < ordersLenth; j++)
        {
            orders[j].GetComponent<OrderFF>().terminateOrder();
        }

    }
    /// <summary>
    /// Passes the ended order's number and data to ffGameManager unchanged. The time-out variant
    /// below does the same through orderTerminatedTimeOutGM.
    /// </summary>
    public void orderTerMinatedOM(int orderNumber, int[] reqiredInfo)
    {

        ffGameManager.orderTerMinatedGM(orderNumber, reqiredInfo);

    }
    public void orderHasBeenTerMinatedDueToTimeOutOM(int orderNumber, int[] reqiredInfo)
    {

        ffGameManager.orderTerminatedTimeOutGM(orderNumber, reqiredInfo);

    }
    /// <summary>
    /// orderNumber indexes orders directly, so it must lie between 0 and orders.Length - 1.
    /// </summary>
    public void loadOrderOM(LitJson.JsonData orderArray, int orderNumber)
    {
        orders[orderNumber].GetComponent<OrderFF>().customerNumber = numberForAppearanceOfCutomers;
        // The reset comes after the first assignment, so customerNumber is written again. Example:
        // on the sixth call the counter is 5. It becomes 0 for customerNumber, the icon and
        // assignOrder, then 1 after the increment, so customers repeat 0, 1, 2, 3, 4.
        if (numberForAppearanceOfCutomers > 4)
        {

            numberForAppearanceOfCutomers = 0;
            orders[orderNumber].GetComponent<OrderFF>().customerNumber = numberForAppearanceOfCutomers;
        }
        ffGameManager.updateCutomerIconGM(numberForAppearanceOfCutomers);
        // Activated before assignOrder, so the slot's components are enabled when the order data
        // arrives.
        orders[orderNumber].SetActive(true);
        orders[orderNumber].GetComponent<OrderFF>().assignOrder(orderArray, numberForAppearanceOfCutomers);
        numberForAppearanceOfCutomers++;
    }
    void CoustmorCameAfterDelay()
    {
    }



    void Update()
    {
    }

    

   

}
