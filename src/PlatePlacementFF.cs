using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One counter slot. It accepts a plate, gives it this slot's name, tag and item anchors, and stays
/// occupied until doChangesOnPlate.
/// </summary>
public class PlatePlacementFF : MonoBehaviour
{
	public PlateManagerFF plateManagerFF;                                       //plateManagerFF refrence
	public GameObject plateForServeOrder;                                       //plate for placing refrence                                       
	public GameObject parentForPlate;											//parent refrence for that of the order.

	public GameObject [] burgerItemAdjustment;									//making adjustment array for the burger item
	public GameObject [] hotDogItemAdjustment;									//making adjustment array for the hotdog item
	
	public bool itemUnlock;														//checking the item unlock for the plate placement
	public bool isPlatePlaced;													// if the plate is placed or not.
	public bool isBugerPlate;													//if the plate is burger plate or not
	public bool isHotDogPlate;													//if the plate is hotDog plate or not

	public string textAnim;
    public AudioClip itemPlaceSound;                                        //audio clip target for the audio and sfx sound
    public AudioSource itemPlaceSource;                                    //audio source for the audio and sfx
    public bool isSoundOn;                                                 //bool to check if sound on or not

    public Sprite hotDogSprite;
    void Start()
    {
        int soundOn = PlayerPrefs.GetInt(Constants.soundSource, 1);                                             //getting the source from the playerprefs

        if (soundOn == 1)                                                                                       //conditions to set the sourece bool.
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }

    /// <summary>
    /// placePlateOnTable is called when the feasibility of the plate is available for the item placing
    /// </summary>
    /// <param name="plateForPlace"></param>
    public void placePlateOnTable(GameObject plateForPlace)                                    
	{
		
        plateForServeOrder = plateForPlace;                                                                                     //inserting the item to container.
        copyComponent();                                                                                                        //copying the container into the inctannce object.
        if (isBugerPlate)                                                                                                           //checking the burger flags.
        {
            plateForPlace.GetComponent<PlateFF>().isBurgerPlate = true;
        }
        else if (isHotDogPlate)                                                                                                     //checking the hot dog flats.
        {
            plateForPlace.GetComponent<PlateFF>().isHotDogPlate = true;
        }

        if (isSoundOn)
        	itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);                                                                    //play the sound for the 1 time


        // The plate takes this slot's name. PlateFF looks up ketchup animation clips by that name.
        plateForPlace.name = this.transform.name;                                                                               //set the item containor as a plate.
        
        Animation clipForAnimation = plateForServeOrder.GetComponent<Animation>();                                              //getting the animation refrence.
        clipForAnimation.Play();                                                                                                //Playing the plate animation
        Destroy(plateForPlace.GetComponent<TappingOnItemFF>());                                                                 //destroying the tapping script for the instance
        plateForServeOrder.GetComponent<PlateFF>().positionObject = this.transform.gameObject;                                  //positioning the plate on the table as per the manager reference
        plateForPlace.GetComponent<PlateFF>().plateManagerFF = plateManagerFF;                                                  //inserting manager reference
        plateForPlace.GetComponent<PlateFF>().burgerItemAdjustment = burgerItemAdjustment;                                      //inserting the burger adjustment for the position of the burger Items
        plateForPlace.GetComponent<PlateFF>().hotDogItemAdjustment = hotDogItemAdjustment;                                      //inserting the hot dog adjustment for the position of the hot dog Items
        plateForServeOrder.GetComponent<PlateFF>().parentForDragItem = parentForPlate;                                          //inserting the parent.
        // The tag copies this slot's tag. Tags "3", "4" and "5" switch the plate to the hot dog
        // sprite.
        plateForPlace.tag = this.transform.tag;                                                                                 //setting the tag for the identifyhing the plate
        plateForServeOrder.transform.position = this.transform.position;                                                        //setting up the plate forservearead to position of the parent object.
        plateForServeOrder.transform.SetParent(this.transform);                                                                 //setting up the plate for serve ready to child of the parent obeject.
        plateForServeOrder.transform.localScale = new Vector3(1f, 1f, 1f);                                                      //local scale 1 for instantiating plate
        if(plateForPlace.tag == "3" || plateForPlace.tag == "4" || plateForPlace.tag == "5"){

            plateForServeOrder.GetComponent<Image>().sprite = hotDogSprite;
        
        }
        // Native size is applied after the sprite swap, so it overrides the sizeDelta set earlier
        // by PlateManagerFF.setSizeOfPlate.
        plateForServeOrder.GetComponent<Image>().SetNativeSize();                                                               //setting the native size as per the image width and height.


        isPlatePlaced = true;                                                                                                   //making bool value true to indicate the placed plate.
    }
    /// <summary>
    /// copyComponent is used for the placing the container into the instance object.
    /// </summary>
    public void copyComponent()
    {
        plateForServeOrder.AddComponent<BoxCollider2D>();
        plateForServeOrder.GetComponent<BoxCollider2D>().isTrigger = true;                                                      //setting up the collider to the trigger bool.
        // The trigger area is 120x70 in local units, which is how close a dropped item must be to
        // count as entering the plate.
        plateForServeOrder.GetComponent<BoxCollider2D>().size = new Vector2(120, 70);                                           //giving the space to check the item collider insde the lier.
    }
    /// <summary>
    /// doChangesOnPlate is called when the plate for serving is completed or not availabel.
    /// </summary>
    public void doChangesOnPlate()
    {
        isPlatePlaced = false;                                                                                                  //setting the placing bool to false.
        plateForServeOrder = null;                                                                                              //setting the item forservceorder to null
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
