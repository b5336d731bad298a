using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One plate on the counter, either a burger plate or a hot dog plate. It holds the bun, the
/// filling and the toppings, and keeps a name per slot in burgerInformations or hotDogInformations.
/// The flags are set by PlatePlacementFF before any item arrives.
/// </summary>
public class PlateFF : MonoBehaviour
{
	public PlateManagerFF plateManagerFF;                               //PlateManagerFF reference
	public TableManagerFF tableManagerFF;                               //TableManagerFF reference

    public GameObject bunCloseClone;                                    //Bun clone prefab
    public GameObject parentForDragItem;                                //Parent of the burger ffor dragging
    public GameObject positionObject;                                   //positionObject on the table
    public GameObject bunForPlaceOnPlate;                               //The bun for place to this plate
    public Camera cameraForItemDrag;                                    //Main camera for reference

    
    public GameObject[] burgerItemAdjustment;                           //Adjustment position array for burger
    public GameObject[] hotDogItemAdjustment;                           //Adjustment position array for hot dog
    /// <summary>
    /// Sized 6 for a burger and 4 for a hot dog when the bun is placed. Slot 0 is the bun and slot
    /// 1 is the top-bun clone. The slots after those are filled by itemCounter.
    /// </summary>
    public GameObject[] placedItems;                                    //placed item array to destroy while making ingredient complete

    public bool[] isBurgerItemPlaced;                                   //check if item is placed to this plate for the burger or not
    public bool[] isHotDogItemPlaced;                                   //check if item is placed to this plate for the hot dog or not


    public string[] hotDogInformations;                                 //hotDog informations array for the all placed item.
    public string[] burgerInformations;                                 //burgewe informations array for the all placed item.

    public bool isBunPlaced;                                            //if the bun is placed or not
    public bool isBurgerPlate;                                          //if this plate is burger plate or not
    public bool isHotDogPlate;                                          //if this plate is hotDog plate or not

    /// <summary>
    /// Index of the last filled slot in placedItems. Each bun placement resets it to 1, and every
    /// later item pre-increments it before storing. With a 6 slot burger array only four more items
    /// fit before an IndexOutOfRange.
    /// </summary>
    public int itemCounter;

    public AudioClip itemPlaceSound, saucePlaceSound;                   //audio clip for the audio and sfx sound
    public AudioSource itemPlaceSource;                                 //Audio source for the audio and sfx
    public bool isSoundOn;                                              //Bool to check if sound on or not
   

    // Start is called before the first frame update
    void Start()
    {
        // The default is 1, so sound is on until the sound setting has been saved as something
        // else.
        int soundOn = PlayerPrefs.GetInt(Constants.soundSource, 1);                                             //Getting the source from the playerprefs.

        if(soundOn == 1)                                                                                        //Condition to set the sourece bool.
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

       
    }

    /// <summary>
    /// plceBurderOnPlate is placing burger for gamePlay
    /// </summary>
    /// <param name="burgerForPlacement"></param>
    public void placeBurgerOnPlate(GameObject burgerForPlacement)
    {
        isBunPlaced = true;                                                                                 //setting the bun item on plat to true.
        burgerInformations = new string[6];                                                                 //setting the array length for the placembnet of the item.
        placedItems = new GameObject[6];                                                                    //setting the array length for the placembnet of the item.
        isBurgerItemPlaced = new bool[6];                                                                   //setting the array length for the placembnet of the item.

       

        // Filler names let every slot be read before it is filled. A slot that is never filled
        // keeps "Burger Item".
        for (int i = 0; i < 6; i++)                                                                         //setting the empty string for informations for placing purpose
        {
            burgerInformations[i] = "Burger Item";
        }
              
    


        // The position must be set before the common function, because Instantiate there copies
        // this position into the clone. The clone is then moved up to adjustment 1 straight after.
        burgerForPlacement.transform.position = burgerItemAdjustment[0].transform.position;                 //setting position of the burger for adjustment
        commonFunctionForPlaceBunOnPlate(burgerForPlacement);                                               //calling common function for the placment 
        bunCloseClone.transform.position = burgerItemAdjustment[1].transform.position;                      //setting the position for the burger close clone


        // Overwrites the "B-U" that the common function wrote only to slot 2. That value stays in
        // slot 2 until a vegetable lands on that slot.
        burgerInformations[0] = burgerForPlacement.GetComponent<ItemSpecificationsFF>().name;               //inserting the item name under the placed items informations
        isBurgerItemPlaced[0] = true;                                                                       //settingh the bool to true for the placed item
        isBurgerItemPlaced[5] = true;                                                                       //settingh the bool to true for the placed item

        addDragScript();                                                                                    //adding the drgging script for block the placing other item while the bun is placed
    }
    /// <summary>
    /// plceHotDogOnPlate is placing hot dog for gamePlay
    /// </summary>
    /// <param name="hotDogForPlacement"></param>
    public void placehotDagOnPlate(GameObject hotDogForPlacement)
    {
        isBunPlaced = true;                                                                                 //setting the bun item on plat to true.
        // The common function below writes hotDogInformations[2], so this array must exist before
        // that call.
        hotDogInformations = new string[4];                                                                 //setting the array length for the placembnet of the item.
        placedItems = new GameObject[4];                                                                    //setting the array length for the placembnet of the item.
        isHotDogItemPlaced = new bool[4];                                                                   //setting the array length for the placembnet of the item.

        for (int i = 0; i < 4; i++)                                                                         //setting the empty string for informations for placing purpose
        {
            hotDogInformations[i] = "hot Dog Item";
        }




        hotDogForPlacement.transform.position = hotDogItemAdjustment[0].transform.position;                 //setting position of the Hot dog for adjustment
        commonFunctionForPlaceBunOnPlate(hotDogForPlacement);                                               //calling common function for the placment 

        bunCloseClone.transform.position = hotDogItemAdjustment[1].transform.position;                      //setting the position for the Hot dog close clone
        // These repeat what the common function already stored, so they leave the same objects in
        // slots 0 and 1.
        placedItems[0] = hotDogForPlacement;                                                                //inserting the item to  the placed array.
        placedItems[1] = bunCloseClone;                                                                     //inserting the item to  the placed array.
        itemCounter = 1;                                                                                    //making the item counter. this is because hot dog has the katchup condition and burger dosen.
        hotDogInformations[0] = hotDogForPlacement.GetComponent<ItemSpecificationsFF>().name;               //inserting the item name under the placed items informations
        isHotDogItemPlaced[0] = true;                                                                       //settingh the bool to true for the placed item
        isHotDogItemPlaced[2] = true;                                                                       //settingh the bool to true for the placed item

        addDragScript();                                                                                    //adding the drgging script for block the placing other item


    }
    /// <summary>
    /// addDragScript is called when the bun is placrd on the plate. this is for blocking the other item to plcae before the bun is adjusted on the position.
    /// </summary>
    public void addDragScript()
    {
        // AddComponent is called on every bun placement. The GetComponent calls below return the
        // first ItemDragFF, so a second component would keep its default settings.
        this.transform.gameObject.AddComponent<ItemDragFF>();                                               //add item drag script 

        this.transform.GetComponent<ItemDragFF>().isMoveable = true;                                        //setting bool to drag is true.          
        this.transform.GetComponent<ItemDragFF>().cloneObject = this.transform.gameObject;                  //setting the clone object for dragging script

        this.transform.GetComponent<ItemDragFF>().parent = parentForDragItem;                               //setting the parent object for dragging script
        this.transform.SetParent(parentForDragItem.transform);                                              //setting parent object for hierachry to parent gameobject. so it changesit size as per the parent

        this.transform.GetComponent<ItemDragFF>().positionObject = positionObject;                          //setting positionobject for putbackPosition
        this.transform.GetComponent<ItemDragFF>().camera = cameraForItemDrag;                               //setting camera for dragging script
        this.transform.GetComponent<ItemDragFF>().tableManagerFF = tableManagerFF;                          //setting table manager reference 

    }

    /// <summary>
    /// placeBurderItemOnPlate is called when the items for burger is placed on the placed burger. and it place the items for burger purpose.
    /// </summary>
    /// <param name="itemForPlacement"></param>
    public void placeBurgerItemOnPlate(GameObject itemForPlacement)                                      
    {


        if (!isBurgerItemPlaced[1])                                                                         //this condition is looping though the bool for the feasibility of the burger item checking.
        {

              
            burgerInformations[1] = itemForPlacement.GetComponent<ItemSpecificationsFF>().name;                 //inserting the name of the patty intiemn information.
            isBurgerItemPlaced[1] = true;                                                                       //setting the placeda item for patty to true.
            commonChangesOnMeatPlacing(itemForPlacement);                                                       //calling the common function for the Patty and sausage placing                            

            itemForPlacement.transform.position = burgerItemAdjustment[1].transform.position;                    //setting the position for the placed item.
            // Burger fillings are drawn at 0.8 scale, while the hot dog sausage stays at 1.
            itemForPlacement.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);                              //made the size of the item to 0.8f
            bunCloseClone.transform.position = burgerItemAdjustment[2].transform.position;                      //setting the bun clone position
            // Sibling order sets the UI draw order. The patty at index 1 is drawn over the bun,
            // and the top-bun clone at index 2 is drawn over the patty.
            itemForPlacement.transform.SetSiblingIndex(1);                                                      //setting the z order for the items
            bunCloseClone.transform.SetSiblingIndex(2);                                                         //setting the z order for the items

        }
        else
        {
            sendBackItemToOriginalPosition(itemForPlacement);                                                   //sending back to the original position

           
        }


    }
    /// <summary>
    /// placeHotDogItemOnPlate is called when the items for hot dog is placed on the placed hot dog. and it place the items for hot dog purpose.
    /// </summary>
    /// <param name="itemForPlacement"></param>
    public void placeHotDogItemOnPlate(GameObject itemForPlacement)
    {


        // A sausage can only be placed once. A second one goes back to where it came from.
        if (!isHotDogItemPlaced[1])
        {

            
            
            hotDogInformations[1] = itemForPlacement.GetComponent<ItemSpecificationsFF>().name;
            isHotDogItemPlaced[1] = true;                                                                       //setting the placeda item for sausage to true.
            commonChangesOnMeatPlacing(itemForPlacement);

            itemForPlacement.transform.position = hotDogItemAdjustment[1].transform.position;
            itemForPlacement.transform.localScale = new Vector3(1f, 1f, 1f);                                   //making the size of the item up to normal 1f
            bunCloseClone.transform.position = hotDogItemAdjustment[2].transform.position;
            itemForPlacement.transform.SetSiblingIndex(1);
            bunCloseClone.transform.SetSiblingIndex(2);

        }
        else
        {
            sendBackItemToOriginalPosition(itemForPlacement);

            
        }
    }

    /// <summary>
    /// sendBackItemToOriginalPosition is called when the item is placed in a wrong time or when it is already placed.
    /// </summary>
    /// <param name="itemForPlacement"></param>
    public void sendBackItemToOriginalPosition(GameObject itemForPlacement)
    {
        // The cooked sprite is restored before returning, because the caller swapped it for
        // bunMeatImage just before this call.
        itemForPlacement.GetComponent<Image>().sprite = itemForPlacement.GetComponent<ItemSpecificationsFF>().cookImage;                    //setting the image to cooked patty
        itemForPlacement.GetComponent<Image>().SetNativeSize();                                                                             //setting the native size of that of the image
        plateManagerFF.placeItemOnOriginalPlacePM(itemForPlacement);                                                                        //calling for sending to original position.
    }
    /// <summary>
    /// commonChangesOnMeatPlacing is called while placing the sausage item and the patty item in the fucntion of placeBurderItemOnPlate and placeHotDogItemOnPlate to save the code size(make less code).
    /// </summary>
    /// <param name="itemForPlacement"></param>
    public void commonChangesOnMeatPlacing(GameObject itemForPlacement)
    {
        if(isSoundOn)
        itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);                                                                                      //play the sound for the 1 time.

        // Runs only the first time any meat is placed. The flag is then saved to PlayerPrefs, so
        // later sessions skip it.
        if(PlayerPrefs.GetInt(Constants.dragAndDropPlateOnOrder, 0) == 0)
        {
            PlayerPrefs.SetInt(Constants.dragAndDropPlateOnOrder, 1);
            StartCoroutine(doOffDialogue(5f));
        }




        // The enter flag is cleared so that the same trigger entry cannot place a second item.
        this.transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;                       //make the chcek bool to false for placing multiple item.
        itemForPlacement.transform.SetParent(this.transform);                                               //setting the parent of the placed item to this plate
        itemForPlacement.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = true;                   //making the checking bool to true for the change on grill.

        Destroy(itemForPlacement.GetComponent<ItemDragFF>());                                               //destroying the drag fucntionality
        // Children 0 and 1 are destroyed by index, so the meat prefab must have at least two
        // children in that order.
        Destroy(itemForPlacement.transform.GetChild(0).gameObject);                                         //destroyng the ribbon
        Destroy(itemForPlacement.transform.GetChild(1).gameObject);                                         //destroyng the ribbon

        
        this.transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;                       //make the chcek bool to false for placing multiple item.
        plateManagerFF.doChangesOnStovePM(itemForPlacement);                                                //calling for do change in the stove.
        // Pre-increment: after a bun the counter is 1, so the meat lands in slot 2.
        itemCounter++;
        placedItems[itemCounter] = itemForPlacement;                                                        //storing the placed item to array.
    }
    /// <summary>
    /// commonFunctionForPlaceBunOnPlate is called while placing the bun item. this is common function for the both burger and hot dog item.(less code)
    /// </summary>
    /// <param name="burgerForPlacement"></param>
    public void commonFunctionForPlaceBunOnPlate(GameObject burgerForPlacement)
    {
        isBunPlaced = true;                                                                                 //setting the bun item on plat to true.
        bunForPlaceOnPlate = burgerForPlacement;

        if (isSoundOn)
        itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);                                                    //play the sound for the 1 time.

        this.transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;                       //make the chcek bool to false for placing multiple item.

        // The clone is used as the top bun. It is not parented yet, and setParentOfPlate attaches
        // both buns 0.2 s later.
        bunCloseClone = Instantiate(bunForPlaceOnPlate, bunForPlaceOnPlate.transform.position, Quaternion.identity);                                   //instaniating the clone of bun
        bunCloseClone.GetComponent<Image>().sprite = bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().cookImage;                               //setting the cooked image for the bun clone.
        // Only the array for the matching kind is written. The caller must already have allocated
        // that array.
        if (bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().isHotDog)                                                                               //checking if the that bun belongs to hot dog
        {
            bunCloseClone.GetComponent<ItemSpecificationsFF>().name = "B-F";                                                                                //setting the clone name to the hot dog.
            hotDogInformations[2] = bunCloseClone.GetComponent<ItemSpecificationsFF>().name;                                                                // setting the name to the informations.
        }
        if (bunForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().isBuger)
        {
            bunCloseClone.GetComponent<ItemSpecificationsFF>().name = "B-U";                                                                                //setting the clone name to the burger.
            burgerInformations[2] = bunCloseClone.GetComponent<ItemSpecificationsFF>().name;
        }
        placedItems[0] = bunForPlaceOnPlate;                                                                //storing the placed item to array.
        placedItems[1] = bunCloseClone;                                                                     //storing the placed item to array.


        itemCounter = 1;                                                                                    //making the item count to one for including katchup
        // The delay lets the buns stay in world space briefly before they are reparented and set
        // to scale 1.
        StartCoroutine(setParentOfPlate(0.2f));

    }
    /// <summary>
    /// placeKatchupItemOnPlate is called when the katchup is placed on the plate. this is for showing the katchup animation on the plate.
    /// </summary>
    /// <param name="katchupItem"></param>
    public void placeKatchupItemOnPlate(GameObject katchupItem)
    {
        this.transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;
        if (!isHotDogItemPlaced[3] && isHotDogItemPlaced[1])
        {
            if (isSoundOn)
                itemPlaceSource.PlayOneShot(saucePlaceSound, 1f);                                                       //play the sound for the 1 time.

            Animation clipForAnimation = katchupItem.GetComponent<Animation>();                                         //making the clip reference of the animation to the animation of the katchup
            // Looks up the clip named after this plate, so the ketchup Animation needs one clip
            // per table slot name. A missing name makes the indexer return null.
            string animationName = clipForAnimation[this.transform.name].name;                                          //getting the name of the animtion clip
            clipForAnimation.Play(animationName);                                                                       //playing the animation
            hotDogInformations[3] = katchupItem.GetComponent<ItemSpecificationsFF>().name;                              //storeing the information
            isHotDogItemPlaced[3] = true;                                                                               //setting the bool for the placed item.
            // The dropped ketchup is sent off by the animation, and a static copy stays on the
            // plate as the sauce. Its collider and drag script are removed so it cannot be picked
            // up.
            GameObject katchup = Instantiate(katchupItem, hotDogItemAdjustment[3].transform.position, Quaternion.identity);                        //instatiating the clone katchup for giving the impression of the real katchup
            katchup.GetComponent<Image>().sprite = katchup.GetComponent<ItemSpecificationsFF>().cookImage;                 //setting the image of the clone instance to cooked image.
            katchup.transform.SetParent(this.transform);                                                                   //setting the parecnt to the plate object.
            Destroy(katchup.GetComponent<BoxCollider2D>());                                                                //destroying the collider2d from the phc reference. this is for the avoiding the drag in the katchup
            Destroy(katchup.GetComponent<ItemDragFF>());                                                                   //destroying the drag fucntionality from the instance object
            placedItems[3] = katchup;
            katchup.transform.localScale = new Vector3(1f, 1f, 1f);
            
        }
        else
        {
            plateManagerFF.placeItemOnOriginalPlacePM(katchupItem);                                                     //sending back to the original position.
        }
    }
    /// <summary>
    /// placeVegitableItemOnPlate is called when the Vegitable item is placed on the plate. this is for showing the lettece ,cheece and the tomato on the plate.
    /// </summary>
    /// <param name="vegiItem"></param>
    public void placeVegitableItemOnPlate(GameObject vegiItem)
    {
        this.transform.GetComponent<PlateTriggerScriptFF>().isEnterOtherItem = false;
        if (isBurgerItemPlaced[1])
        {
            
                bool isPlaced = false;                                                                                                                      //setting the general bool checking.
                // Loops over the tag values that count as valid vegetable slots. An item with any
                // other tag is returned.
                for (int i = 2; i < 5; i++)                                                                                                            //checking the item names through the tag.
                {
                    if (vegiItem.tag == i.ToString() && !isBurgerItemPlaced[i])                                                                       //if the item tag is true.
                    {


                    // Finds the first empty placedItems slot. The vegetable is drawn one step
                    // below it and the top bun is moved to that slot. Example: after bun, clone
                    // and patty, j is 3, so the vegetable goes to adjustment 2 and the bun to 3.
                    for (int j = 0; j < 6; j++)
                    {
                        if (placedItems[j] == null)                                                                                                    //loop is for checking null item space.
                        {
                            if(isSoundOn)
                                itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);                                                                        //play the sound for the 1 time.

                            isPlaced = true;                                                                                                            //setting the feasibility on putting true
                            isBurgerItemPlaced[i] = true;                                                                                                //setting the item placement bool for filling of the burger with its item.
                            int vegiSlot = j - 1;
                            itemCounter++;
                            // Names are written by placement order (itemCounter), not by the tag
                            // slot i. Information order therefore follows the order the items were
                            // dropped.
                            burgerInformations[itemCounter] = vegiItem.GetComponent<ItemSpecificationsFF>().name;                                        //putting the item information.
                            Destroy(vegiItem.GetComponent<ItemDragFF>());                                                                            //destroying the drag script to avoid the multile placing of that of vegitable item.
                            placedItems[itemCounter] = vegiItem;                                                                                     //inserting the item to the placed array.
                            vegiItem.transform.SetParent(this.transform);                                                                            //setting the parent of the vegi item to plate.
                            vegiItem.transform.position = burgerItemAdjustment[vegiSlot].transform.position;                                         //setting position to the vegi item as per the bugrer adjustment.
                            vegiItem.transform.SetSiblingIndex(vegiSlot);                                                                            //setting sibling index position of the vegi item.
                            bunCloseClone.transform.position = burgerItemAdjustment[j].transform.position;                                           //changing the bun clone position.
                            bunCloseClone.transform.SetSiblingIndex(j);                                                                              //changing the bun position.
                            break;
                        }
                    }
                }
                }
                if (!isPlaced)
                {

                    plateManagerFF.placeItemOnOriginalPlacePM(vegiItem);
                    

                }
        }
        else
        {
           
            plateManagerFF.placeItemOnOriginalPlacePM(vegiItem);

        }
    }
    /// <summary>
    /// this is corotine that waits for the given time after the dialogue is triggered
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator doOffDialogue(float time)
    {
        yield return new WaitForSeconds(time);
        
    }
    /// <summary>
    /// this is corotine for help to set the parent  and locsl scale
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator setParentOfPlate(float time)
    {
        yield return new WaitForSeconds(time);
        bunForPlaceOnPlate.transform.SetParent(this.transform);
        bunCloseClone.transform.SetParent(this.transform);
        bunForPlaceOnPlate.transform.localScale = new Vector3(1f, 1f, 1f);                                  //setting the bun who is placed on the plate to 1f size.
        bunCloseClone.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
