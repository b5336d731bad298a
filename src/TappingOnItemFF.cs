using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// On a counter item (plate, burger bun, hot-dog bun, patty, sausage). A tap makes a copy of the
/// item and hands it to FFGameManager, which places it on a plate slot, a plate or a grill, or
/// destroys it when there is no room. The first taps also move the tutorial hints on.
/// </summary>
public class TappingOnItemFF : MonoBehaviour, IPointerClickHandler {

	public FFGameManager ffGameManager;
	public GameObject parent;                                                   //parent of the copies
	public GameObject hint;                                                     //tutorial hint of this item, hidden for good after the first tap

	public void OnPointerClick(PointerEventData eventData)
	{
		// The hint goes before the copy is made, so a hint inside the item is not copied visible.
		tappedOnItemTotorial();

		GameObject cloneOfItem = Instantiate(gameObject, transform.position, Quaternion.identity);
		cloneOfItem.name = transform.name;
		cloneOfItem.transform.SetParent(parent.transform);
		cloneOfItem.transform.localScale = new Vector3(1f, 1f, 1f);
		// A placed bun, patty or sausage must not copy itself again when tapped. A plate copy keeps
		// the script until PlatePlacementFF removes it.
		if (!cloneOfItem.GetComponent<ItemSpecificationsFF>().isPlate)
		{
			Destroy(cloneOfItem.GetComponent<TappingOnItemFF>());
		}
		ffGameManager.tappedOnItemGM(cloneOfItem);
	}

	/// <summary>
	/// Saves the tutorial step of this item. The plate tap shows the burger hint, a bun tap shows
	/// the patty or sausage hand, and the patty or sausage tap hides it again.
	/// </summary>
	public void tappedOnItemTotorial()
	{
		ItemSpecificationsFF specifications = GetComponent<ItemSpecificationsFF>();
		if (specifications.isPlate)
		{
			if (PlayerPrefs.GetInt(Constants.tappedOnPlate, 0) == 0)
			{
				PlayerPrefs.SetInt(Constants.tappedOnPlate, 1);
				hideHint();
				if (PlayerPrefs.GetInt(Constants.tappedOnBurger, 0) == 0)
				{
					ffGameManager.tappedOnPlateStartTotOfBurger();
				}
			}
		}
		else if (specifications.isBuger)
		{
			if (PlayerPrefs.GetInt(Constants.tappedOnBurger, 0) == 0)
			{
				PlayerPrefs.SetInt(Constants.tappedOnBurger, 1);
				hideHint();
				if (PlayerPrefs.GetInt(Constants.tappedOnPatty, 0) == 0)
				{
					ffGameManager.pattyHand.SetActive(true);
				}
			}
		}
		else if (specifications.isHotDog)
		{
			hideHint();
			if (PlayerPrefs.GetInt(Constants.tappedOnSausage, 0) == 0)
			{
				ffGameManager.sasuageHand.SetActive(true);
			}
		}
		else if (specifications.isPatty)
		{
			if (PlayerPrefs.GetInt(Constants.tappedOnPatty, 0) == 0)
			{
				PlayerPrefs.SetInt(Constants.tappedOnPatty, 1);
				hideHint();
			}
			ffGameManager.pattyHand.SetActive(false);
		}
		else if (specifications.isSausage)
		{
			if (PlayerPrefs.GetInt(Constants.tappedOnSausage, 0) == 0)
			{
				PlayerPrefs.SetInt(Constants.tappedOnSausage, 1);
				hideHint();
			}
			ffGameManager.sasuageHand.SetActive(false);
		}
	}

	void hideHint()
	{
		hint.SetActive(false);
	}
}
