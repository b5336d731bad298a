using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Routes patties and sausages between the grills and FFGameManager; each entry in grills must
/// carry a GrillFF.
/// </summary>
public class GrillManagerFF : MonoBehaviour
{

	public FFGameManager ffGameManager;
	public GameObject[] grills;
	public bool isAutoTrash;

	// Use this for initialization
	void Start () {

	}
	/// <summary>
	/// The first free grill cooks the tapped patty or sausage. Locked grills count as filled. With
	/// no free grill the copy is destroyed.
	/// </summary>
	public void placePattyIfPattyCanPlaceGrM(GameObject pattyForPlace)
	{
		bool isPlaced = false;

		for (int i = 0; i < grills.Length; i++)
		{
			if (!grills[i].GetComponent<GrillFF>().isFilled && grills[i].activeInHierarchy)//grill is not busy
			{
				grills[i].GetComponent<GrillFF>().ItemOnGrill(pattyForPlace);
				isPlaced = true;
				break;
			}
		}

		if (!isPlaced)
		{
			Destroy(pattyForPlace);
		}
	}
	/// <summary>
	/// Frees the grill that holds this item once the item may leave it (placed in a bun or
	/// trashed). At most one grill is cleared per call.
	/// </summary>
	public void doChangesOnStoveGrM(GameObject itemForPlaceOnPlate)
	{
		for (int i = 0; i < grills.Length; i++)
		{
			GrillFF grill = grills[i].GetComponent<GrillFF>();

			if (grill.itemOnGrillForCook == itemForPlaceOnPlate)
			{
				if (itemForPlaceOnPlate.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill)
				{
					grill.freeGrill();
					break;
				}
			}
		}
	}
	/// <summary>
	/// Turns auto-trash on for later burns and immediately trashes any item that is already burned.
	/// </summary>
	public void autoTrashOn()
	{
		int grillLength = grills.Length;
		isAutoTrash = true;
		for (int i = 0; i < grillLength; i++)
		{
			if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook != null)
			{
				if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
				{
					grills[i].GetComponent<GrillFF>().doAutoTrashIfOn();
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
