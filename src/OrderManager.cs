/*
 * Owns the customer order panels and passes calls between them and GameManager. loadOrder assigns
 * a rotating customer number and opens a panel, placed items are routed to a panel's
 * removeItemFromList, and finished panels report back here, where the call is forwarded with the
 * panel's info array. Loops over all panels cover only the first three entries of orders.
 */
using UnityEngine;

public class OrderManager : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject[] orders;
    int numberForAppearanceOfCutomers;
    public Sprite[] characters;
	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// Calls terminateOrder on the first three panels without setting isTimeOut, so each closes as
    /// its own timeout flag stands.
    /// </summary>
    public void termiateOrdersTomeOutOM()
    {
        for(int i = 0; i < 3; i++)
        {
            orders[i].GetComponent<Order>().terminateOrder();
        }
    }

    public void orderServedOM(int orderNumber)
    {
        orders[orderNumber].GetComponent<Order>().terminateOrder();
    }

    /// <summary>
    /// The counter runs 1, 2, 3, 4, 0, 1 and so on: at 4 it becomes 5 and is reset to 0, which is
    /// then used as both the customer number and the sprite name.
    /// </summary>
    public void loadOrder(LitJson.JsonData orderArray  , int orderNumber)
    {
        numberForAppearanceOfCutomers ++;
        orders[orderNumber].GetComponent<Order>().customerNumber = numberForAppearanceOfCutomers;
        if (numberForAppearanceOfCutomers > 4)
        {
            numberForAppearanceOfCutomers = 0;
            orders[orderNumber].GetComponent<Order>().customerNumber = numberForAppearanceOfCutomers;
        }
        
        gameManager.updateCutomerIconGM(numberForAppearanceOfCutomers);
        // The panel is activated before assignOrder so its Animator and sound source are enabled
        // when the order opens.
        orders[orderNumber].SetActive(true);
        orders[orderNumber].GetComponent<Order>().assignOrder(orderArray, numberForAppearanceOfCutomers);
    }

    public void orderHasBeenTerMinatedOM(int orderNumber , int[] reqiredInfo)
    {
        gameManager.orderHasBeenTerMinatedGM(orderNumber ,reqiredInfo);
    }

    public void orderHasBeenTerMinatedDueToTimeOutOM(int orderNumber, int[] reqiredInfo)
    {
        gameManager.orderTerminatedTimeOutGM(orderNumber,reqiredInfo);
    }

    public void setDeActivateOrders()
    {
        for (int i = 0; i < 3;i++ )
        {
            orders[i].SetActive(false);
        }
    }

    /// <summary>
    /// Matches by the name held in the placed object's ItemSpecifications component.
    /// </summary>
    public void itemForOrderHasBeenPlacedOM(GameObject itemPlaced , int orderNumber)
    {
        string itemPlacedName = itemPlaced.GetComponent<ItemSpecifications>().name;
        orders[orderNumber].GetComponent<Order>().removeItemFromList(itemPlacedName);
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
