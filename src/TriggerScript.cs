/*
 * Lights up a plate slot while a plate of its type overlaps it and reports the overlap through
 * isTrigger.
 */
using UnityEngine;
using UnityEngine.UI;
public class TriggerScript : MonoBehaviour {

    public bool isTrigger = false;
    // Use this for initialization
    void Start () {
		
	}
    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.name != "cake plate")
        {
            if ((other.GetComponent<ItemSpecifications>().isPlate || other.GetComponent<ItemSpecifications>().isEspetadaPlate))
            {
                // A match compares PlatePlacement.type with the plate's ItemSpecifications.name
                // field. A plate not yet placed also takes this slot's tag.
                if (transform.GetComponent<PlatePlacement>().type == other.GetComponent<ItemSpecifications>().name)
                {
                    transform.GetComponent<Image>().enabled = true;
                    if (!other.GetComponent<ItemSpecifications>().isPlacedOnPlate)
                    {
                        other.tag = transform.tag;
                    }
                    isTrigger = true;

                }

            }


        }
        
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if(other.transform.name!= "cake plate")
        {
            // Any plate leaving clears isTrigger, even one whose type did not match, and the
            // highlight stays on while the slot is filled.
            if (other.GetComponent<ItemSpecifications>().isPlate || other.GetComponent<ItemSpecifications>().isEspetadaPlate)
            {
                if (!transform.GetComponent<PlatePlacement>().isFilled)
                {
                    transform.GetComponent<Image>().enabled = false;
                }
                isTrigger = false;
            }

        }
        
    }
    /// <summary>
    /// Hides the highlight but leaves isTrigger as it is.
    /// </summary>
    public void doOffTray()
    {
        transform.GetComponent<Image>().enabled = false;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
