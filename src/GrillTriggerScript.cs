/*
 * Reports through isTrigger whether an item not yet on a grill overlaps this grill.
 */
using UnityEngine;
public class GrillTriggerScript : MonoBehaviour
{
    public bool isTrigger;
    // Use this for initialization
    void Start()
    {
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider not named "cake plate" must carry ItemSpecifications. Items already on a
        // grill neither set nor clear the flag.
        if (other.transform.name != "cake plate" && !other.GetComponent<ItemSpecifications>().isItemOnGrill)
        {
            isTrigger = true;
        }
       
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name != "cake plate" && !other.GetComponent<ItemSpecifications>().isItemOnGrill)
        {
            isTrigger = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
