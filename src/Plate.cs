/*
 * Tracks one served order on a counter plate and accepts cooked items into fixed slots on it.
 * PlatePlacement must call giveItemsNamesToPlate first, because that sets orderLength and the item
 * names that the trigger and placement loops read. While an item overlaps, OnTriggerEnter2D shows
 * a highlight if the item matches a remaining name. On a drop, PlateManager calls
 * placeOrderItemOnPlate, which slots the item, counts it and plays the completion animation once
 * the count reaches orderLength. The plate's tag holds the counter placement number, which is
 * parsed for every PlateManager call when the plate is served or times out.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;

public class Plate : MonoBehaviour
{
    public PlateManager plateManager;
    /// <summary>
    /// One flag per slot of a plain plate: 0 steak, 1 and 2 vegetable pairs, 3 drink. A true flag
    /// makes a second item of that kind go back, so the array needs at least four entries.
    /// </summary>
    public bool[] plateFilledPlaces;
    /// <summary>
    /// One flag per espetada slot: 0 BBQ, 1 and 2 vegetable pairs, 3 bowl, 4 drink, so at least
    /// five entries are needed.
    /// </summary>
    public bool[] espetadaFilledPlaces;
    /// <summary>
    /// Item names still wanted by the order; a placed entry is set to string.Empty so it cannot
    /// match again.
    /// </summary>
    public string[] plateItemNames;
    public string[] espetadaItemNames;
    /// <summary>
    /// Counts items placed so far; compared with orderLength after each drop to start the
    /// completion animation.
    /// </summary>
    public int itemsInPlate;
    public int itemsInEspetada;
    public string type;
    /// <summary>
    /// Number of entries in the order's "Order Array"; it bounds every loop over either name array.
    /// </summary>
    public int orderLength;
    public Animation plateAnim;
    public string textAnim;
    public AudioClip itemPlaceSound;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;

    void Start()
    {
        // The sound flag is read once at start; a missing key counts as sound on, and any stored
        // value other than 1 mutes.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        plateAnim = GetComponent<Animation>();
        itemsInPlate = 0;
        itemsInEspetada = 0;
    }

    /// <summary>
    /// Until this runs, orderLength is 0, so the trigger and placement loops make no passes. Only
    /// one of the two name arrays is filled, chosen by the order type.
    /// </summary>
    public void giveItemsNamesToPlate(JsonData orderArray)
    {
        type = (string)orderArray["Order Type"];
        orderLength = orderArray["Order Array"].Count;

        // Type "3-0" fills plateItemNames and any other type fills espetadaItemNames; e.g. an
        // order array of three entries gives orderLength 3 and three names.
        if (type == "3-0")
        {
            plateItemNames = new string[orderLength];

            for (int i = 0; i < orderLength; i++)
            {
                plateItemNames[i] = (string)orderArray["Order Array"][i]["Image name"];
            }
        }
        else
        {
            espetadaItemNames = new string[orderLength];

            for (int i = 0; i < orderLength; i++)
            {
                espetadaItemNames[i] = (string)orderArray["Order Array"][i]["Image name"];
            }
        }
    }

    /// <summary>
    /// The highlight is the Image on child 0; it turns on only for a cooked item whose name equals
    /// a still-unplaced order name on a plate of the matching kind.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Objects named "cake plate" never change the highlight, here or on exit.
        if (other.transform.name != "cake plate")
        {
            if (transform.GetComponent<ItemSpecifications>().isPlate == true && other.GetComponent<ItemSpecifications>().isCooked == true)
            {
                for (int j = 0; j < orderLength; j++)
                {
                    if (other.GetComponent<ItemSpecifications>().name == plateItemNames[j])
                    {
                        transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
                        break;
                    }
                }
            }
            else if (transform.GetComponent<ItemSpecifications>().isEspetadaPlate == true && other.GetComponent<ItemSpecifications>().isCooked == true)
            {
                for (int j = 0; j < orderLength; j++)
                {
                    if (other.GetComponent<ItemSpecifications>().name == espetadaItemNames[j])
                    {
                        transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any other object leaving hides the highlight, whether or not it was the item that turned it
    /// on.
    /// </summary>
    public void OnTriggerExit2D(Collider2D other)
    {
        // A counter plate has no highlight child: it must stay childless to be dragged (ItemDrag).
        if (other.transform.name != "cake plate" && transform.childCount > 0)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }

    /// <summary>
    /// PlateManager calls this for a cooked, unburned item dropped while this plate is overlapped.
    /// The first unused name equal to the item's name picks the branch, and the item's kind picks
    /// its slot. PlateManager positions the item through PlatePlacement and informs GameManager,
    /// the drag component is removed, the item is parented here and the grill is updated. An item
    /// with no matching name, or whose slot is taken, is returned through
    /// placeItemOnOriginalPlacePM.
    /// </summary>
    public void placeOrderItemOnPlate(GameObject itemForPlaceOnPlate)
    {
        bool itemIsMatched = false;

        // Clearing the overlap flag first stops PlateManager from still treating this plate as
        // under a dragged item after the drop.
        transform.GetComponent<PlateTrigger>().isTrigger = false;

        if (transform.GetComponent<ItemSpecifications>().isPlate == true)
        {
            // The loop stops at the first matching name, so an order listing the same name twice
            // needs two separate drops.
            for (int i = 0; i < orderLength; i++)
            {
                if (plateItemNames[i] == itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name)
                {
                    if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isSteak == true && plateFilledPlaces[0] == false)
                    {
                        plateFilledPlaces[0] = true;
                        // Destroy takes effect at the end of the frame, so GetChild(1) on the next
                        // line still reaches the original second child of child 0, not a shifted
                        // one.
                        Destroy(itemForPlaceOnPlate.transform.GetChild(0).GetChild(0).gameObject);
                        Destroy(itemForPlaceOnPlate.transform.GetChild(0).GetChild(1).gameObject);
                        plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 0);
                        itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                        Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                        // Parenting makes the item move with the plate and be destroyed along with
                        // it in orderServed or deleteObject.
                        itemForPlaceOnPlate.transform.SetParent(transform);
    
                        itemsInPlate++;
                        PlayerPrefs.SetInt(Constants.steakCookTotrial, 1);
                        plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                        itemIsMatched = true;
                    }
                    else if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isVegetable == true)
                    {
                        // Vegetables share two slots: "1-1" and "1-2" use slot 1, and "1-3" and
                        // "1-0" use slot 2. Two vegetables from the same pair cannot both be
                        // placed.
                        if ((itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-1" ||
                               itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-2") && plateFilledPlaces[1] == false)
                        {
                            plateFilledPlaces[1] = true;
                            plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 1);
                            itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                            Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                            itemForPlaceOnPlate.transform.SetParent(transform);
                            Destroy(itemForPlaceOnPlate.transform.GetChild(1).gameObject);
                            itemsInPlate++;
                            plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                            itemIsMatched = true;
                            PlayerPrefs.SetInt(Constants.vegiCookTotrial, 1);
                        }
                        else if ((itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-3"||
                               itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-0" )&& plateFilledPlaces[2] == false)
                        {
                            plateFilledPlaces[2] = true;
                            Destroy(itemForPlaceOnPlate.transform.GetChild(1).gameObject);
                            plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 2);
                            itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                            Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                            itemForPlaceOnPlate.transform.SetParent(transform);
                            itemsInPlate++;
                            plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                            itemIsMatched = true;
                            PlayerPrefs.SetInt(Constants.vegiCookTotrial, 1);
                        }
                        else
                        {
                            plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
                        }
                    }
                    else if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isDrink == true && plateFilledPlaces[3] == false)
                    {
                        plateFilledPlaces[3] = true;
                        plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 3);
                        itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                        Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                        itemForPlaceOnPlate.transform.SetParent(transform);
    
                        itemsInPlate++;
                        plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
    
                        // The drink's tag must parse as an int; it tells GameManager which glass
                        // was placed.
                        plateManager.placeGlassForFill(int.Parse(itemForPlaceOnPlate.tag));
                        itemIsMatched = true;
                    }
                    else
                    {
                        plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
                    }
    
                    // Clearing the name keeps this entry from matching later drops or turning the
                    // highlight on again in OnTriggerEnter2D.
                    plateItemNames[i] = string.Empty;
                    if (isSoundOn)
                    {
                        itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
                    }

                    transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
                    transform.GetComponent<ItemSpecifications>().isPlacedOnPlate = true;

                    break;
                }
            }

            // Checked after every drop. With orderLength 3, the third placed item makes
            // itemsInPlate 3, and the clip named "Order Plate " plus the tag plays, such as "Order
            // Plate 1".
            if (itemsInPlate == orderLength)
            {
                textAnim = plateAnim["Order Plate " + transform.tag].name;
                plateAnim.Play(textAnim);
            }

            // Covers a drop whose name matched none of the remaining entries.
            if (itemIsMatched == false)
            {
                plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
            }
        }
        else if (transform.GetComponent<ItemSpecifications>().isEspetadaPlate == true)
        {

            // Same flow as the plain plate but with five slots, a BBQ slot instead of steak, and a
            // bowl slot that also tells GameManager to show the rice bowl.
            for (int j = 0; j < orderLength; j++)
            {
                if (espetadaItemNames[j] == itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name)
                {
                    if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isBBQ == true && espetadaFilledPlaces[0] == false)
                    {
                        espetadaFilledPlaces[0] = true;
                        plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 0);
                        itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                        Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                        itemForPlaceOnPlate.transform.SetParent(transform);
    
                        itemsInEspetada++;
                        plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                        itemIsMatched = true;
                        
                    }
                    else if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isVegetable == true)
                    {
                        if ((itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-1" ||
                               itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-2") && espetadaFilledPlaces[1] == false)
                        {
                            espetadaFilledPlaces[1] = true;
                            plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 1);
                            itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                            Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                            itemForPlaceOnPlate.transform.SetParent(transform);
                            Destroy(itemForPlaceOnPlate.transform.GetChild(1).gameObject);
                            itemsInEspetada++;
                            plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);

                            itemIsMatched = true;
                        }
                        else if ((itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-3"||
                               itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name == "1-0" )&& espetadaFilledPlaces[2] == false)
                        {
                            espetadaFilledPlaces[2] = true;
                            plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 2);
                            itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                            Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                            itemForPlaceOnPlate.transform.SetParent(transform);
                            Destroy(itemForPlaceOnPlate.transform.GetChild(1).gameObject);
                            itemsInEspetada++;
                            plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                            itemIsMatched = true;
                        }
                        else
                        {
                            plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
                        }
                    }
                    else if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isBowl == true && espetadaFilledPlaces[3] == false)
                    {
                        espetadaFilledPlaces[3] = true;
                        plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 3);
                        itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                        Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                        itemForPlaceOnPlate.transform.SetParent(transform);
    
                        itemsInEspetada++;
                        plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
                        plateManager.ricePlacedShowRiceBowlPM();

                        itemIsMatched = true;
                    }
                    else if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().isDrink == true && espetadaFilledPlaces[4] == false)
                    {
                        espetadaFilledPlaces[4] = true;
                        plateManager.PlaceOrderItemOnPlacePM(itemForPlaceOnPlate, transform.gameObject, 4);
                        itemForPlaceOnPlate.GetComponent<ItemSpecifications>().canDoChangesOnStove = true;
                        Destroy(itemForPlaceOnPlate.GetComponent<ItemDrag>());
    
                        itemForPlaceOnPlate.transform.SetParent(transform);
    
                        itemsInEspetada++;
                        plateManager.doChangesOnGrillPM(itemForPlaceOnPlate);
    
                        plateManager.placeGlassForFill(int.Parse(itemForPlaceOnPlate.tag));
                        itemIsMatched = true;
                    }
                    else
                    {
                        plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
                    }

                    espetadaItemNames[j] = string.Empty;
                    if (isSoundOn)
                    {
                        itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
                    }

                    transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
                    transform.GetComponent<ItemSpecifications>().isPlacedOnPlate = true;

                    break;
                }
            }
                
            // Uses the espetada counter against the same orderLength to start the same tag-named
            // clip.
            if (itemsInEspetada == orderLength)
            {
                textAnim = plateAnim["Order Plate " + transform.tag].name;
                plateAnim.Play(textAnim);
            }

            if(itemIsMatched == false)
            {
                plateManager.placeItemOnOriginalPlacePM(itemForPlaceOnPlate);
            }
        }
    }

    /// <summary>
    /// Reports the order done, using the tag as the order number, frees the counter tray, then
    /// destroys the plate along with every item parented to it.
    /// </summary>
    public void orderServed()
    {
        plateManager.orderHasBeenCompleted(int.Parse(transform.tag));
        plateManager.doOffTray(int.Parse(transform.tag));
        Destroy(gameObject);
    }

    /// <summary>
    /// The timeout path frees the tray after one second but never reports the order as completed.
    /// </summary>
    public void destroyPlateTimeOut()
    {
        StartCoroutine(deleteObject(1f));
    }
    
    IEnumerator deleteObject(float time)
    {
        yield return new WaitForSeconds(time);
        // The tag is read after the wait, so it must still hold the placement number at that
        // point.
        plateManager.doOffTray(int.Parse(transform.tag));
        Destroy(gameObject);
    }
}
