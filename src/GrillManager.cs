/*
 * Routes items dropped onto the grills. Each entry in grills carries a Grill and a
 * GrillTriggerScript, and the methods scan them in array order, so the lowest-index match wins. A
 * drop lands only on a free grill whose trigger overlaps the item and whose kind (steak,
 * vegetable, espetada) matches the item's flags; otherwise GameManager sends the item back. Taking
 * an item off stops that grill's coroutines and resets its counters so it can take the next item.
 * The remaining methods forward cooking events to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrillManager : MonoBehaviour
{

    public GameManager gameManager;
    public GameObject[] grills;
    public bool isAutoTrash;

    // Use this for initialization
    void Start () {

    }
    /// <summary>
    /// Each grill passed over sets setTriggerFlag to 1. The first free, triggered grill sets it to
    /// 0 and tells GameManager. With an empty array the flag keeps its old value.
    /// </summary>
    public void checkIfTriggerIsOnGrM(GameObject dropedItem)
    {
        for (int i=0; i<grills.Length; i++)
        {
           
            if (!grills[i].GetComponent<Grill>().isFilled && grills[i].GetComponent<GrillTriggerScript>().isTrigger)//grill is not busy
            {
                gameManager.itemIsOnGrill(dropedItem);
                gameManager.setTriggerFlag = 0; 
                break;
            }
            gameManager.setTriggerFlag = 1;
        }
    }
    /// <summary>
    /// A triggered grill of the wrong kind is skipped and the scan goes on, so a steak over a
    /// vegetable grill returns to its original place.
    /// </summary>
    public void placeItemOnGrillGrM(GameObject dropedItem)
    {
        bool placedOnGrill = false;
        
        for(int i=0;i<grills.Length;i++)
        {
            if (!grills[i].GetComponent<Grill>().isFilled)//grill is not busy
            {
                if (grills[i].GetComponent<GrillTriggerScript>().isTrigger)
                {
                    if( (grills[i].GetComponent<Grill>().steakGrill && dropedItem.GetComponent<ItemSpecifications>().isSteak)
                            ||
                        (grills[i].GetComponent<Grill>().vegiGrill && dropedItem.GetComponent<ItemSpecifications>().isVegetable)
                        ||
                        (grills[i].GetComponent<Grill>().espetadaGrill && dropedItem.GetComponent<ItemSpecifications>().isBBQ)
                        )
                    {

                        // The trigger is cleared on placement so the same overlap is not counted
                        // again for the next drop.
                        grills[i].GetComponent<GrillTriggerScript>().isTrigger = false;
                        grills[i].GetComponent<Grill>().ItemOnGrill(dropedItem);  // grill gets the item and assign it itemForCook
                        placedOnGrill = true;
                        break;
                    }
                }
            }

        }
        if (!placedOnGrill)
        {
            gameManager.placeItemOnOriginalPlcaeGM(dropedItem);
        }

    }
    
    public void ItemHasBeenCookedGrM(GameObject cookedItem)
    {
        gameManager.ItemHasBeenCookedGM(cookedItem);
       
    }
    /// <summary>
    /// Handles only the first grill whose item is on it and marked canDoChangesOnStove, undoing
    /// that grill's cooking state.
    /// </summary>
    public void doChangesOnGrillGrM(GameObject itemForPlaceOnPlate)
    {
        for (int i = 0; i < grills.Length; i++)
        {
            if (grills[i].GetComponent<Grill>().itemOnGrillForCook != null)
            {
                if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isItemOnGrill && grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().canDoChangesOnStove)
                {
                    grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isItemOnGrill = false;
                    grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isPlacedOnPlate = false;
                    // When cookFlag is set, coroutine index 1 of the array for the item's kind is
                    // stopped.
                    if (grills[i].GetComponent<Grill>().cookFlag)
                    {
                        if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
                        {
                            StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[1]);
                        }
                        else if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable)
                        {
                            StopCoroutine(grills[i].GetComponent<Grill>().vegeCoroutines[1]);
                        }
                        else if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ)
                        {
                            StopCoroutine(grills[i].GetComponent<Grill>().espetadaCoroutines[1]);
                        }
                    }
                    
                    
                        // Clearing isFilled frees the grill for placeItemOnGrillGrM, and both
                        // animation counters return to 0.
                        grills[i].GetComponent<Grill>().cookFlag = false;
                        grills[i].GetComponent<Grill>().isFilled = false;
                        grills[i].GetComponent<Grill>().animationimageCounter = 0;
                        grills[i].GetComponent<Grill>().animationCounter = 0;

                    // Only an espetada grill hides its own Image when it is emptied.
                    if (grills[i].GetComponent<Grill>().espetadaGrill)
                    {
                        grills[i].GetComponent<Image>().enabled = false;
                    }
                    
                    if (grills[i].GetComponent<Grill>().isSteakCooking)
                    {
                        
                        StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[0]);
                    }

                    grills[i].GetComponent<Grill>().isSteakCooking = false;
                   

                    // A steak also hides the grill's child 0/3 and stops glow coroutine 3 or 4,
                    // chosen by which glowImageSteak flag is set. If both are set, only index 3 is
                    // stopped.
                    if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
                    {
                        grills[i].transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                        if (grills[i].GetComponent<Grill>().glowImageSteak[0])
                        {
                            StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[3]);
                        }else if (grills[i].GetComponent<Grill>().glowImageSteak[1])
                        {
                            StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[4]);
                        }
                    }
                    
                    break;
                    
                }

            }
           
        }
    }
    /// <summary>
    /// Trashes only the items already burned when auto-trash is switched on. No code here turns it
    /// off again.
    /// </summary>
    public void autoTrashOn()
    {
        int grillLength = grills.Length;
        isAutoTrash = true;
        for (int i=0;i< grillLength; i++)
        {
            if(grills[i].GetComponent<Grill>().itemOnGrillForCook != null)
            {
                if (grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
                {
                    grills[i].GetComponent<Grill>().doAutoTrashIfOn();
                }
            }

        }
    }
    /// <summary>
    /// These four only pass the event on to GameManager.
    /// </summary>
    public void startCookVegiTot()
    {
        gameManager.startCookVegiTotGM();
    }
    public void startCookSteakTot()
    {
        gameManager.startCookSteakTot();
    }
    public void startBurnVegiTot()
    {
        gameManager.startBurnVegiTotGM();
    }
    public void startBurnSteakTot()
    {
        gameManager.startBurnSteakTotGM();
    }
    // Update is called once per frame
    void Update () {
		
	}
}
