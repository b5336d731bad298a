/*
 * Raises isTrigger while an object other than a "cake plate" or an order plate overlaps this
 * plate, and lowers it when such an object leaves.
 */
using UnityEngine;

public class PlateTrigger : MonoBehaviour
{
    public bool isTrigger;

	// Use this for initialization
	void Start ()
    {
	}

    public void OnTriggerEnter2D(Collider2D other)
    {
        // PlateManager reads this flag to decide which plate gets a dropped item.
        if (other.transform.name != "cake plate" && other.GetComponent<ItemSpecifications>().isOrderPlate == false)
        {
            isTrigger = true;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name != "cake plate" && other.GetComponent<ItemSpecifications>().isOrderPlate == false)
        {
            isTrigger = false;
        }
    }

    
    // Update is called once per frame
    void Update ()
    {
	
	}
}
