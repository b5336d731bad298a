/*
 * Handles the tap-to-fill step for the rice bowl. A pointer press freezes dragging and plays the
 * "Rice Pouring" animation. removeRiceCover opens the cooker lid, and one second later fillRice
 * swaps in the filled sprite, closes the lid and re-enables dragging. fillRice also disables this
 * component so a full bowl ignores further presses. ricePlacedShowRiceBowl reverses that,
 * returning an empty, undraggable, tappable bowl to its slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Bowl :MonoBehaviour,IPointerDownHandler 
{

 	public GameObject RiceCooker;
    public Sprite openLidRiceCooker;
    public Sprite closeLidRiceCooker;
    public Sprite filledRice;
    public Sprite emptyBowl;

    public AudioClip riceFillSound;
    public AudioSource riceFillSource;
    public bool isSoundOn;

    void Start()
    {
        // A missing key defaults to 1, so sound stays on until some value other than 1 is saved.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayerPrefs.SetInt(Constants.riceFillTotrial, 1);
        // this function will excute when bowl will be touched 
        transform.GetComponent<ItemDrag>().enabled = false;
        Animation anim=this.transform.GetComponent<Animation>();
        string animationName=anim["Rice Pouring"].name;
        anim.Play(animationName);
        
    }

    public void removeRiceCover()
    {
        RiceCooker.transform.GetChild(0).GetComponent<Image>().sprite = openLidRiceCooker;
        StartCoroutine(fillRiceDuration(1));
    }
    public void fillRice()
    {
        transform.GetComponent<Image>().sprite = filledRice;
       
        RiceCooker.transform.GetChild(0).GetComponent<Image>().sprite = closeLidRiceCooker;
        // Unity's event system does not send pointer events to disabled behaviours, so a full bowl
        // cannot restart the pour from OnPointerDown.
        transform.GetComponent<Bowl>().enabled = false;
        if (isSoundOn)
        {
            riceFillSource.PlayOneShot(riceFillSound);
        }
        transform.GetComponent<ItemDrag>().enabled = true;
    }
    //function called by tablemanager
	public void ricePlacedShowRiceBowl()
	{
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(50f,21f,0);
		transform.GetComponent<Image>().sprite = emptyBowl;
		transform.GetComponent<Image>().enabled =true;
		transform.GetComponent<ItemDrag>().enabled = false;
		transform.GetComponent<Bowl>().enabled = true;
	}

    IEnumerator fillRiceDuration(float time)
    {
        yield return new WaitForSeconds(time);
        fillRice();
    }

    void Update()
    {

    }

}
