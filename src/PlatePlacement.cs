/*
 * Represents one counter spot. It receives an order's JSON through getItemsName and accepts only a
 * plate whose name equals the order type. An accepted plate is snapped to child 1, retagged with
 * this spot's tag and given the order JSON, so the tag links plate, placement and order. Items
 * dropped on the plate are then resized and moved onto slot transforms here. isFilled blocks a
 * second plate until doChangesOnPlate clears it.
 */
using UnityEngine;
using LitJson;

public class PlatePlacement : MonoBehaviour
{
    public PlateManager plateManager;
    public GameObject[] platePlacementItem;
    public GameObject[] espetadaPlacementItems;
    /// <summary>
    /// Order type from the JSON; it must equal a plate's ItemSpecifications name for the plate to
    /// be accepted.
    /// </summary>
    public string type;
    public JsonData orderData;
    public bool isFilled;
    public Sprite[] highlightImages;
    public AudioClip platePlaceSound;
    public AudioSource platePlaceSource;
    public bool isSoundOn;

    void Start()
    {
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }

    /// <summary>
    /// A matching plate is marked placed, has both overlap flags cleared, gets its collider resized
    /// and its drag home set to child 1, and receives the order names. A plate with a different
    /// name is sent back.
    /// </summary>
    public void placePlateOnCounterForServeOrder(GameObject plateForServeOrder)
    {
        if (type == plateForServeOrder.GetComponent<ItemSpecifications>().name)
        {
            PlayerPrefs.SetInt(Constants.platePlaceTotrial, 1);
            if (isSoundOn)
            {
                platePlaceSource.PlayOneShot(platePlaceSound, 1f);
            }

            isFilled = true;
            transform.GetComponent<TriggerScript>().isTrigger = false;
            plateForServeOrder.GetComponent<PlateTrigger>().isTrigger = false;
            plateForServeOrder.GetComponent<ItemSpecifications>().isPlacedOnPlate = true;

            BoxCollider2D boxColliderofPlate = plateForServeOrder.GetComponent<BoxCollider2D>();
            // The collider is resized for the counter. The placement tagged "2" also gets a wider
            // RectTransform and a smaller offset below.
            boxColliderofPlate.size = new Vector2(100.0f, 230.0f);
            boxColliderofPlate.offset = new Vector2(-20.0f, 4.0f);

            plateForServeOrder.transform.position = transform.GetChild(1).position;

            plateForServeOrder.GetComponent<ItemDrag>().positionObject = transform.GetChild(1).gameObject;

            // Retagging gives the plate this placement's number, which Plate and PlateManager
            // parse for every later lookup.
            plateForServeOrder.transform.tag = transform.tag;

            plateForServeOrder.GetComponent<Plate>().giveItemsNamesToPlate(orderData);

            if (plateForServeOrder.GetComponent<ItemSpecifications>().isPlate == true)
            {
                // highlightImages[0] is for plain plates and [1] for espetada plates, so at least
                // two sprites are needed.
                plateForServeOrder.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = highlightImages[0];
            }
            else
            {
                plateForServeOrder.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = highlightImages[1];
            }
            
            plateForServeOrder.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            plateForServeOrder.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(1.0f, 1.0f, 1.0f,1.0f);

            if (transform.tag == "2")
            {
                plateForServeOrder.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(130.0f, 240.0f);
                plateForServeOrder.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(130.0f, 240.0f);
                boxColliderofPlate.offset = new Vector2(-7.0f, 4.0f);
            }
        }
        else
        {
            plateManager.placeItemOnOriginalPlacePM(plateForServeOrder);
        }
    }

    public void getItemsName(JsonData orderArray)
    {
        type = (string)orderArray["Order Type"];
        orderData = orderArray;
    }

    /// <summary>
    /// Shrinks the item by 12 in each dimension unless its name is "2-0", so 80×60 becomes 68×48.
    /// It then moves the item to the slot Plate chose: 0–3 on plain plates and 0–4 on espetada
    /// plates.
    /// </summary>
    public void placementsOfOrderItem(GameObject itemForPlaceOnPlate, GameObject plateItself, int numberOfPlaceMent)
    {
        float width = itemForPlaceOnPlate.GetComponent<RectTransform>().rect.width;
        float height = itemForPlaceOnPlate.GetComponent<RectTransform>().rect.height;

        width = width - 12.0f;
        height = height - 12.0f;

        if (itemForPlaceOnPlate.GetComponent<ItemSpecifications>().name != "2-0")
        {
            itemForPlaceOnPlate.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        }

        if (plateItself.GetComponent<ItemSpecifications>().isPlate == true)
        {
            itemForPlaceOnPlate.transform.position = platePlacementItem[numberOfPlaceMent].transform.position;
        }
        else if (plateItself.GetComponent<ItemSpecifications>().isEspetadaPlate == true)
        {
            itemForPlaceOnPlate.transform.position = espetadaPlacementItems[numberOfPlaceMent].transform.position;
        }
    }

    public void doChangesOnPlate()
    {
        isFilled = false;
    }

    /// <summary>
    /// Clears the order type and turns the trigger off, so this placement holds no order until
    /// getItemsName runs again.
    /// </summary>
    public void doEmptyTypeOfPlate()
    {
        transform.GetComponent<TriggerScript>().isTrigger = false;
        type = string.Empty;
    }
}
