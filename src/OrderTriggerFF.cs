/*
 * Keeps a flag that says whether a plate, cold drink or fries item overlaps this order's 2D
 * trigger, and OrderManagerFF reads it when an item is dropped.
 */
using UnityEngine;

public class OrderTriggerFF : MonoBehaviour
{
    public bool isEnterOtherItem;   
    void Start()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
      // Objects named "cake plate" are ignored. Every other overlapping collider must carry
      // ItemSpecificationsFF.
      if(other.transform.name!= "cake plate"){
        if(other.GetComponent<ItemSpecificationsFF>().isPlate || other.GetComponent<ItemSpecificationsFF>().isColdDrink || other.GetComponent<ItemSpecificationsFF>().isFries)
         {
            isEnterOtherItem = true;
        }
      }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
          if(other.transform.name!= "cake plate"){
        if(other.GetComponent<ItemSpecificationsFF>().isPlate || other.GetComponent<ItemSpecificationsFF>().isColdDrink || other.GetComponent<ItemSpecificationsFF>().isFries)
         {
        isEnterOtherItem = false;
        }
      }
    }
    
    void Update()
    {
        
    }
}
