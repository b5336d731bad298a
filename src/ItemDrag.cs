/*
 * Lets a UI item be dragged as a copy. OnBeginDrag clones this object under parent, OnDrag moves
 * the clone with the pointer, and OnEndDrag hands it to TableManager, which passes it to
 * GameManager. GameManager's decision comes back through placeItemOnOriginalPlace, itemCanMove or
 * trashItem. Dragging works only while isMoveable is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class ItemDrag : MonoBehaviour, IPointerDownHandler, IEndDragHandler, IBeginDragHandler, IDragHandler {


    public GameObject cloneObject;
    public GameObject cloneChild;
    public GameObject dumyObjectForCloneChild;

    public GameObject parent;
    public GameObject positionObject;
    public Camera camera;//please assing this camera in inspector
    public TableManager tableManager;
    public bool isMoveable;
    // Use this for initialization
    void Start () {
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (isMoveable)
        {
            Vector3 pos = Input.mousePosition; //mouse X,Y screen pos
            pos.z = 100.0f; //units from the camera to the object
            pos.y += 20.0f; //offset So that we drag a little above the mouse. It feels nicer
            cloneObject.transform.position = camera.ScreenToWorldPoint(pos);
            cloneObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isMoveable)
        {
            //limit to place only one item on each other
            if (transform.childCount == 0)
            {

                
                // The clone copies this component too. Its own cloneObject is pointed at itself,
                // so a drag or callback on the clone moves the clone and makes no new copy.
                cloneObject = Instantiate(gameObject, transform.position, Quaternion.identity);

                cloneObject.name = transform.name;
                cloneObject.GetComponent<ItemDrag>().cloneObject = cloneObject;
                cloneObject.GetComponent<Image>().sprite = cloneObject.GetComponent<ItemSpecifications>().normalImage;
                cloneObject.GetComponent<Image>().SetNativeSize();
                cloneObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                cloneObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                cloneObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                cloneObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                //Set parent of anything you want. A useful method to highlights it above all and avoid any par/child HIERARCHY issues
                cloneObject.transform.SetParent(parent.transform);

                
                // The dummy child gives the clone one child, so a drag that starts on the clone
                // skips cloning.
                cloneChild = Instantiate(dumyObjectForCloneChild, cloneObject.transform.position, Quaternion.identity);

                cloneChild.transform.SetParent(cloneObject.transform);
                cloneChild.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // For a bowl, the source is moved to a fixed anchored position and hidden while
                // its copy is dragged.
                if (transform.GetComponent<ItemSpecifications>().isBowl)
                {
                    transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(50f, 21f, 0f);
                    transform.GetComponent<Image>().enabled = false;
                }
            }
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        
        // A vegetable or steak on the grill stops its animation and snaps to positionObject as
        // soon as it is pressed, before any drag starts.
        if(transform.GetComponent<ItemSpecifications>().isVegetable && transform.GetComponent<ItemSpecifications>().isItemOnGrill)
        {
            Animation animation = transform.GetComponent<Animation>();
            animation.Stop();
            transform.position = positionObject.transform.position;
        }
        else if (transform.GetComponent<ItemSpecifications>().isSteak && transform.GetComponent<ItemSpecifications>().isItemOnGrill )
        {
            Animation animation = transform.GetComponent<Animation>();
            animation.Stop();
            transform.position = positionObject.transform.position;
        }
       
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (isMoveable)
        {
            tableManager.itemHasBeenDroped(cloneObject);
        }
        
    }
    IEnumerator waitForDelete(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(cloneObject);
    }
    public void placeItemOnOriginalPlace(GameObject dropedItem)
    {
        // Tweens the item back to positionObject over 0.3 seconds. An item on a grill, an item on
        // a plate, or a bowl is kept; any other copy is destroyed when the tween ends.
        cloneObject = dropedItem;
        if (cloneObject.GetComponent<ItemSpecifications>().isItemOnGrill || cloneObject.GetComponent<ItemSpecifications>().isPlacedOnPlate ||cloneObject.GetComponent<ItemSpecifications>().isBowl)
        {
            LeanTween.move(cloneObject, positionObject.transform.position, 0.3f);

        }
        else
        {
            LeanTween.move(cloneObject, positionObject.transform.position, 0.3f);
            StartCoroutine(waitForDelete(0.3f));
        }
    }
    public void itemCanMove()
    {
        isMoveable = true;
    }
    public void trashItem(GameObject trashedItem)
    {
        // The coroutine reads cloneObject only after its 0.3 second wait, so assigning trashedItem
        // on the next line still destroys trashedItem.
        StartCoroutine(waitForDelete(0.3f));
        cloneObject = trashedItem;
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
