using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes dropped plates, buns and fillings to the first matching counter slot, and reports
/// placement results to FFGameManager through setTriggerOfGameManager.
/// </summary>
public class PlateManagerFF : MonoBehaviour
{
    public FFGameManager                ffGameManager;
    public GameObject[]                 plates;                                                 //plate array
    public GameObject[]                 platesPlaced;                                           //placed plate array

    void Start()
    {
        // Fixed at 6 entries, indexed the same way as plates. That assumes plates has at most 6
        // entries.
        platesPlaced = new GameObject[6];
    }

    /// <summary>
    /// placePlateIfPlateCanPlacePM is called for feasibility of plate placing.
    /// </summary>
    /// <param name="plateForPlace"></param>
    public void placePlateIfPlateCanPlacePM(GameObject plateForPlace)                      
    {

        bool isPlaced = false;                                                                              //make the bool for check altering
        for (int i = 0; i < plates.Length; i++)                                                             //loop for plate availability checking.
        {

            // Both flags are read from the slot object's PlatePlacementFF, so each entry in plates
            // must carry one.
            if (!plates[i].GetComponent<PlatePlacementFF>().isPlatePlaced && plates[i].GetComponent<PlatePlacementFF>().itemUnlock)          //checking containor is empty and unlock check.
            {
                setSizeOfPlate(i, plateForPlace);                                                          //call the function for setting the plate size according to plate
                platesPlaced[i] = plateForPlace;                                                           //getitng the instance object to plate placed arry
                plates[i].GetComponent<PlatePlacementFF>().placePlateOnTable(plateForPlace);            //calling the place plate on table for
                isPlaced = true;                                                                               //make the bool for check altering true
                break;
            }
        }

        if (!isPlaced)
        {
            Destroy(plateForPlace);                                                               //destorying the plate when no place is available.
        }
    }
    /// <summary>
    /// placeBurgerIfBurgerCanPlacePM is called for feasibility of burger item placing.
    /// </summary>
    /// <param name="burgerForPlacement"></param>
    public void placeBurgerIfBurgerCanPlacePM(GameObject burgerForPlacement)
    {
        bool isPlaced = false;                                                                              //make the bool for check altering

        for (int i = 0; i < platesPlaced.Length; i++)                                                       //loop for checking the placed plate or not.
        {

            if (platesPlaced[i] != null)                                                                    //null check for bos
            {
                if (platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate && !platesPlaced[i].GetComponent<PlateFF>().isBunPlaced && burgerForPlacement.GetComponent<ItemSpecificationsFF>().isBuger)  //conditions for bgurger
                {
                    changeSizeOfItems(i, burgerForPlacement);                                              //calling for size of item change accordingly
                    platesPlaced[i].GetComponent<PlateFF>().placeBurgerOnPlate(burgerForPlacement);      //calling for placing purpose for burger
                    isPlaced = true;                                                                           //bool checking true
                    break;
                }
                else if (platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate && !platesPlaced[i].GetComponent<PlateFF>().isBunPlaced && burgerForPlacement.GetComponent<ItemSpecificationsFF>().isHotDog)    //conditions for hot dog
                {
                    changeSizeOfItems(i, burgerForPlacement);                                              //calling for size of item change accordingly
                    platesPlaced[i].GetComponent<PlateFF>().placehotDagOnPlate(burgerForPlacement);      //calling for placing purpose for hot dog
                    isPlaced = true;                                                                           //bool checking true
                    break;
                }
            }
        }

        if (!isPlaced)
        {
            Destroy(burgerForPlacement);                                                             //destorying the item when no plate is available.
        }
    }
    /// <summary>
    /// setSizeOfPlate is called by the placePlateIfPlateCanPlacePM for the plate size checking purpose.
    /// </summary>
    /// <param name="platenumber"></param>
    /// <param name="plateForSizeChange"></param>
    public void setSizeOfPlate(int platenumber, GameObject plateForSizeChange)
    {
        // Slot indexes 2 and 3 get burger plate sizes and 4 and 5 get hot dog sizes. Slots 0 and 1
        // keep the prefab size.
        if (platenumber == 2 || platenumber == 3)
        {
            plateForSizeChange.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 79);              //size for burger plate
        }
        if (platenumber == 4 || platenumber == 5)
        {
            plateForSizeChange.GetComponent<RectTransform>().sizeDelta = new Vector2(122, 72);               //size for hot dog plate
        }
    }
    /// <summary>
    /// changeSizeOfItems is called by the placeBurgerIfBurgerCanPlacePM for the size chanhebg in item placing purpose.
    /// </summary>
    /// <param name="plateNumber"></param>
    /// <param name="burgerForPlacement"></param>
    public void changeSizeOfItems(int plateNumber, GameObject burgerForPlacement)
    {
        float width = burgerForPlacement.GetComponent<RectTransform>().rect.width;                          //width of the item
        float height = burgerForPlacement.GetComponent<RectTransform>().rect.height;                        //height of the item
        float burgerWidth = width - 12;                                                                     //width - 12                               
        float burgerHeight = height - 12;                                                                   //height - 12
        float hotDogWidth = width - 15;                                                                     //width - 15 
        float hotDogHeight = height - 15;                                                                   //height - 15

        if (plateNumber == 2 || plateNumber == 3)                                                           //checking the burger plate or not
        {
            burgerForPlacement.GetComponent<RectTransform>().sizeDelta = new Vector2(burgerWidth, burgerHeight);            //changing burger size
        }
        if (plateNumber == 4 || plateNumber == 5)                                                               //checking the hot dog plate or not
        {
            burgerForPlacement.GetComponent<RectTransform>().sizeDelta = new Vector2(hotDogWidth, hotDogHeight);            //changing hot dog size
        }
    }
    /// <summary>
    /// checkTriggerAndPlaceItemOnPlatePM is called for the burger patty and sausage item placing in the plate.
    /// </summary>
    /// <param name="dropedItem"></param>
    public void checkTriggerAndPlaceItemOnPlatePM(GameObject dropedItem)
    {
        for (int i = 0; i < platesPlaced.Length; i++)										//looping for finding the plate
		{
			if(platesPlaced[i] != null)
			{
				if(platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced 
					&& platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem && dropedItem.GetComponent<ItemSpecificationsFF>().isPatty)	//checking the meat or patty for burger
				{

                    // The bun-meat sprite is set before resizing, so the size margin applies to
                    // its native size.
                    dropedItem.GetComponent<Image>().sprite = dropedItem.GetComponent<ItemSpecificationsFF>().bunMeatImage;        //setting the bun meat image
                    dropedItem.GetComponent<Image>().SetNativeSize();                                                               //setting the native to the width and hwigh of that image
                    changeSizeOfItems(i, dropedItem);                                                                                //chahing the size of item
					platesPlaced[i].GetComponent<PlateFF>().placeBurgerItemOnPlate(dropedItem);                                      //calling for placing fucntionality
                    ffGameManager.setTriggerOfGameManager = 0;
					break;
				}
				else if(platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced
					&& platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem && dropedItem.GetComponent<ItemSpecificationsFF>().isSausage)	//checking the meat or sausage for hot dog
				{
                     dropedItem.GetComponent<Image>().sprite = dropedItem.GetComponent<ItemSpecificationsFF>().bunMeatImage;        //setting the bun meat image
                    dropedItem.GetComponent<Image>().SetNativeSize();                                                               //setting the native to the width and hwigh of that image
                    changeSizeOfItems(i, dropedItem);                                                                                //chahing the size of item
                    platesPlaced[i].GetComponent<PlateFF>().placeHotDogItemOnPlate(dropedItem);                                      //calling for placing fucntionality
                    ffGameManager.setTriggerOfGameManager = 0;
					break;
				}
				else
				{
                    ffGameManager.setTriggerOfGameManager = 1;
				}
			}
			else
			{
                ffGameManager.setTriggerOfGameManager = 1;
			}
		}
    }
    /// <summary>
    /// checkIfVegiTableAndKachPlacePlaceIt is called for the burger lettec, tomato, cheesea and for the hot dog katcup item placing in the plate.
    /// </summary>
    /// <param name="dropedItem"></param>
    public void checkIfVegiTableAndKachPlacePlaceIt(GameObject dropedItem)
    {
		for (int i = 0; i < platesPlaced.Length; i++)                                                       //looping for the plate fintngin
		{
			if(platesPlaced[i] != null)
			{
				if(platesPlaced[i].GetComponent<PlateFF>().isBurgerPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced		//checking the item is placed to burger or not
					&& platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem && dropedItem.GetComponent<ItemSpecificationsFF>().isVegitable)		//checking the vegetable
				{
                    changeSizeOfItems(i, dropedItem);                                                                                  //chahing the size of item
                    platesPlaced[i].GetComponent<PlateFF>().placeVegitableItemOnPlate(dropedItem);                                  //calling for placing fucntionality
                    ffGameManager.setTriggerOfGameManager = 1;
					break;
				}
				else if(platesPlaced[i].GetComponent<PlateFF>().isHotDogPlate && platesPlaced[i].GetComponent<PlateFF>().isBunPlaced	//checking the item is placed to hot dog or not
					&& platesPlaced[i].GetComponent<PlateTriggerScriptFF>().isEnterOtherItem && dropedItem.GetComponent<ItemSpecificationsFF>().isKatchup)		//checking the Katchup																										
				{
                    changeSizeOfItems(i, dropedItem);                                                                                   //chahing the size of item
                    platesPlaced[i].GetComponent<PlateFF>().placeKatchupItemOnPlate(dropedItem);                                     //calling for placing fucntionality
                    ffGameManager.setTriggerOfGameManager = 1;
					break;
				}
				else
				{
                    ffGameManager.setTriggerOfGameManager = 2;
				}
			}
			else
			{
                ffGameManager.setTriggerOfGameManager = 2;
			}
		}

	}
    /// <summary>
    /// placeItemOnOriginalPlacePM is called by the plate fot the filure placing of the item.
    /// </summary>
    /// <param name="itemForPlacedOnOriginalPosition"></param>
    public void placeItemOnOriginalPlacePM(GameObject itemForPlacedOnOriginalPosition)
    {
        ffGameManager.placeItemOnOriginalPlaceGM(itemForPlacedOnOriginalPosition);
    }
    /// <summary>
    /// doChangesOnStovePM is calle dby the PlateFF for the changing the instance object to the sprite of cooked patty
    /// </summary>
    /// <param name="itemForPlacement"></param>
    public void doChangesOnStovePM(GameObject itemForPlacement)
    {
        ffGameManager.doChangesOnStoveGM(itemForPlacement);
    }
    /// <summary>
    /// doChangesOnPlatePM is called for the doChanged on Plate
    /// </summary>
    /// <param name="plateNumber"></param>
    public void doChangesOnPlatePM(int plateNumber)
    {
        plates[plateNumber].GetComponent<PlatePlacementFF>().doChangesOnPlate();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
