using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Drags a fast-food item. Patties, sausages and plates are dragged themselves; every other item
/// (toppings, ketchup, glasses, fries) stays on the counter and a copy of it is dragged, dropped,
/// returned or destroyed. On release the dragged object goes to TableManagerFF.
/// </summary>
public class ItemDragFF : MonoBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler {


	public GameObject cloneObject;

	public GameObject parent;
	public GameObject positionObject;
	public Camera camera;//please assing this camera in inspector
	public TableManagerFF tableManagerFF;
	public bool isMoveable;
	bool isDragging;
	// Use this for initialization
	void Start () {
	}
	public void OnDrag(PointerEventData eventData)
	{
		if (isMoveable && isDragging)
		{
			Vector3 pos = Input.mousePosition; //mouse X,Y screen pos
			pos.z = 100.0f; //units from the camera to the object
			// Raises the item 20 pixels so the finger does not hide it.
			pos.y += 20.0f; //offset So that we drag a little above the mouse. It feels nicer
			cloneObject.transform.position = camera.ScreenToWorldPoint(pos);
		}

	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		isDragging = false;
		if (isMoveable)
		{
			isDragging = true;
			if (isDraggedItself(gameObject))
			{
				cloneObject = gameObject;
			}
			else
			{
				cloneObject = Instantiate(gameObject, transform.position, Quaternion.identity);

				cloneObject.name = transform.name;
				// The copy keeps a reference to itself so its own return and trash handlers act on
				// the copy, and it returns to this counter item.
				cloneObject.GetComponent<ItemDragFF>().cloneObject = cloneObject;
				if (positionObject == null)
				{
					cloneObject.GetComponent<ItemDragFF>().positionObject = gameObject;
				}
				else
				{
					cloneObject.GetComponent<ItemDragFF>().positionObject = positionObject;
				}
			}
			//Set parent of anything you want. A useful method to highlights it above all and avoid any par/child HIERARCHY issues
			cloneObject.transform.SetParent(parent.transform);
			cloneObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		if (isMoveable && isDragging)
		{
			tableManagerFF.itemHasBeenDroped(cloneObject);
		}
		isDragging = false;
	}
	/// <summary>
	/// Patties, sausages and plates move themselves; anything else is dragged as a copy.
	/// </summary>
	bool isDraggedItself(GameObject item)
	{
		ItemSpecificationsFF specifications = item.GetComponent<ItemSpecificationsFF>();
		return specifications.isPatty || specifications.isSausage || specifications.isPlate;
	}
	IEnumerator waitForDelete(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(cloneObject);
	}
	/// <summary>
	/// Patties, sausages and plates slide back to positionObject and stay. Copies slide back and
	/// are destroyed when the 0.3 s tween ends.
	/// </summary>
	public void placeItemOnOriginalPlace(GameObject dropedItem)
	{
		cloneObject = dropedItem;
		LeanTween.move(cloneObject, positionObject.transform.position, 0.3f);
		if (!isDraggedItself(cloneObject))
		{
			StartCoroutine(waitForDelete(0.3f));
		}
	}
	public void itemCanMove()
	{
		isMoveable = true;
	}
	/// <summary>
	/// Destroys the trashed item after 0.3 s.
	/// </summary>
	public void trashItem(GameObject trashedItem)
	{
		cloneObject = trashedItem;
		isMoveable = false;
		StartCoroutine(waitForDelete(0.3f));
	}
}
