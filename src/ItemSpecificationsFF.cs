using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// State flags for one fast-food item; the tap, grill, plate, drag, trash and order scripts all
/// read and write them. name is the item code the orders use, not the GameObject name.
/// </summary>
public class ItemSpecificationsFF : MonoBehaviour {

	public string name;
	public bool isPlate;
	public bool isBuger;
	public bool isHotDog;
	public bool isPatty;
	public bool isSausage;
	public bool isColdDrink;
	public bool isFries;
	public bool isKatchup;
	public bool isVegitable;
	public bool isCooked;
	public bool isBurned;
	public bool canDoChangesOnGrill;
	public Sprite cookImage;
	public Sprite bunMeatImage;
	public Sprite burnImage;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
