using UnityEngine;

/// <summary>
/// Forwards item events between the drag handlers and FFGameManager, and keeps the fries that
/// wait beside the fryer.
/// </summary>
public class TableManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] fries;                                              //fries items, indexed by their tag
	// Use this for initialization
	void Start () {
		
	}
	public void itemHasBeenDroped(GameObject dropedItem)
	{
		ffGameManager.itemHasBeenDropedGM(dropedItem);
	}
	public void placeItemOnOriginalPlaceTM (GameObject dropedItem)
	{
		// The item returns itself using its own ItemDragFF.
		dropedItem.GetComponent<ItemDragFF>().placeItemOnOriginalPlace(dropedItem);
	}
	public void trashItemTM(GameObject trashedItem)
	{
		trashedItem.GetComponent<ItemDragFF>().trashItem(trashedItem);
	}
	public void PickItemFromColdDrinkTM(GameObject glassOfColdDrink)
	{
		// A filled glass becomes draggable.
		glassOfColdDrink.GetComponent<ItemDragFF>().itemCanMove();
	}
	/// <summary>
	/// Cooked fries become draggable.
	/// </summary>
	public void friesCookedTM()
	{
		for (int i = 0; i < fries.Length; i++)
		{
			fries[i].GetComponent<ItemDragFF>().itemCanMove();
		}
	}
	/// <summary>
	/// Served fries leave the fryer empty: their item stops being draggable and the fryer is reset.
	/// </summary>
	public void placeOtherGlassForFilledTM(int friesNumber)
	{
		fries[friesNumber].GetComponent<ItemDragFF>().isMoveable = false;
		ffGameManager.firesPlacedGM();
	}
	/// <summary>
	/// The fryer may cook only while no cooked fries wait to be taken.
	/// </summary>
	public bool canCookFriesTM()
	{
		for (int i = 0; i < fries.Length; i++)
		{
			if (fries[i].GetComponent<ItemDragFF>().isMoveable)
			{
				return false;
			}
		}
		return true;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
