/*
 * Lets a cake image be dragged across the UI canvas and served to a matching order slot. While
 * dragging, the cake and its first child are opaque. On release they fall back to alpha 1 of 255
 * and return to the position saved in Start. When the cake's trigger enters the matching order
 * while that order still wants cake, OrderFF is updated and the cake resets as if released.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class CakeController : MonoBehaviour,IPointerDownHandler,IBeginDragHandler,IEndDragHandler,IDragHandler
{
    Vector2 pos;
    Canvas myCanvas;
    Vector3 startPosition;
    public int cakeCounter;
    public Image cakeImage;

    // Start is called before the first frame update
    void Start()
    {
        myCanvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>() ;
        startPosition = GetComponent<RectTransform>().position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Maps the mouse screen position into the canvas's local space through the canvas camera,
        // then back to world space, so the cake follows the pointer.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
        transform.position = myCanvas.transform.TransformPoint(pos);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Alpha 1 of 255 leaves the cake almost invisible at rest.
        gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
        transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
        GetComponent<RectTransform>().position = startPosition;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // && binds tighter than ||, so each tag pairs with one order name: tag "0" with Order 1,
        // up to tag "3" with Order 4.
        if (other.tag == "0" && other.transform.name == "Order 1" || other.tag == "1" && other.transform.name == "Order 2"
            || other.tag == "2" && other.transform.name == "Order 3" || other.tag == "3" && other.transform.name == "Order 4")
        {
            if (other.gameObject.GetComponent<OrderFF>().isCakeActive)
            {
                // The counter runs from 1 to 8: at 8 it drops to 0 and the increment makes it 1.
                if (cakeCounter >= 8)
                {
                    cakeCounter = 0;
                }
                cakeCounter = cakeCounter + 1;
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                GetComponent<RectTransform>().position = startPosition;
                other.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);  //deactivating cake in order
                other.gameObject.GetComponent<OrderFF>().isCakeActive = false;
                other.gameObject.GetComponent<OrderFF>().checkIfOrderCompleted();
            }
        }
    }
}
