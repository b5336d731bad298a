using UnityEngine;

/// <summary>
/// Sets isEnterOtherItem while a cooked item overlaps this plate. The placement code requires this
/// flag.
/// </summary>
public class PlateTriggerScriptFF : MonoBehaviour
{


	public bool isEnterOtherItem;                                               //collision checking bool
	public bool isPlateIsAvailable;                                             //checking bool
    
    void Start()
    {
        
    }
    /// <summary>
    /// onTriggerEnter is called when the cooked item meed the plate.
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if(isPlateIsAvailable)
        {
            print("plate available");
        }
        // Objects named "cake plate" are ignored. Any other collider is assumed to have
        // ItemSpecificationsFF, or GetComponent returns null and this throws.
        if (other.transform.name != "cake plate" && other.GetComponent<ItemSpecificationsFF>().isCooked)
        {
            isEnterOtherItem = true;
        }
    }
    /// <summary>
    /// when the cooked object has gone far from the plate.
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerExit2D(Collider2D other)
    {
        // Exit clears the flag even if another cooked item is still inside.
        if (other.transform.name != "cake plate" && other.GetComponent<ItemSpecificationsFF>().isCooked)
        {
            isEnterOtherItem = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
