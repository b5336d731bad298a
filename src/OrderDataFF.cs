using UnityEngine;

/// <summary>
/// Data component: itemName names an order item. Start and Update are empty.
/// </summary>
public class OrderDataFF : MonoBehaviour
{

    public string itemName;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
