/*
 * Holds an item's kind and state flags and its sprites; the other scripts read and set these to
 * decide placement, cooking and dragging.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSpecifications : MonoBehaviour {

    /// <summary>
    /// These name and tag fields hide the inherited Component members, so reading
    /// ItemSpecifications.name gives this string, not the GameObject's name.
    /// </summary>
    public string name;
    public string category;
    public string tag;
    public bool isCooked;
    public bool isBurned;
    public bool isBBQ;
    public bool isVegetable;
    public bool isSteak;
    public bool isItemOnGrill;
    public bool isPlate;
    public bool isEspetadaPlate;
    public bool isPlacedOnPlate;
    public bool isOrderPlate;
    public bool canDoChangesOnStove;
    public bool isBowl;
    public bool isDrink;
    public bool isGrill;
    public string grillOccupy;
    public Sprite normalImage;
    public Sprite cookedImage;
    public Sprite burnedSprite;
    public Sprite[] imagesForFirstSteakAnimation;
    public Sprite glowImageOfSteak;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
