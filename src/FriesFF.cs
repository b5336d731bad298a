using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Fryer station: a tap starts a timed cook, the mask darkens every second, and the station stays
/// locked until friesPlaced resets it.
/// </summary>
public class FriesFF : MonoBehaviour,IPointerClickHandler {
	public FFGameManager ffGameManager;
	public float opacityOfImageChange;
	public Sprite[] fries;
	public bool isCooking;
	public AudioClip itemPlaceSound;
	public AudioClip cookedFries; 
	public AudioSource itemPlaceSource;
	public bool isSoundOn;

	void Start(){
		transform.GetChild (1).GetComponent<Image> ().enabled = true;
		int soundSource=PlayerPrefs.GetInt (Constants.soundSource, 1);
		if(soundSource==1){
			isSoundOn=true;
		}else{
			isSoundOn=false;
		}
		if(PlayerPrefs.GetInt(Constants.tappedOnFryer,0)==1){//hide the fryer hint once the player has already tapped the fryer
			transform.GetChild (4).gameObject.SetActive (false);
		}
	}
	public void OnPointerClick(PointerEventData eventData){
		// isCooking blocks a second tap until the cooked fries are taken, and canCookFriesGM
		// checks the table.
		if (!isCooking && ffGameManager.canCookFriesGM ()) {
			if (isSoundOn) {
				itemPlaceSource.PlayOneShot (itemPlaceSound, 1f);
			}
			isCooking = true;
			opacityOfImageChange = 0f;
			transform.GetChild (1).GetComponent<Image> ().enabled = false;//this is uncooked
			transform.GetChild (2).GetComponent<Image> ().enabled = true;//this is cooking
			transform.GetChild (3).gameObject.SetActive (true);//this is image that is belong to black transparent mask
			tappedOnItems ();
			GetComponent<TransitionScale>().enabled=false;
			StartCoroutine (startFriesCooking(Constants.cookingfTimeOfFries));
			Invoke("RemoveGuide",1.5f);//hide the guide if it is still on screen
		}
	}
	void RemoveGuide(){
		if(PlayerPrefs.GetInt("TComplete")==0){
			GuideController.Instance.gameObject.SetActive(false);
			PlayerPrefs.SetInt("TComplete",1);
		}
	}
	public void firesCooked(){
		if (isSoundOn) {
			itemPlaceSource.PlayOneShot (cookedFries, 1f);
		}
		// Color takes 0 to 1 components, so 255 here is clamped to white; only the zero alpha
		// matters.
		transform.GetChild(0).GetChild(0).GetComponent<Image>().color=new Color(255,255,255,0);//make it transparent of mask
		transform.GetChild (0).GetComponent<Image> ().sprite = fries [1];
		ffGameManager.friesCookedGM();
	}
	public void friesPlaced(){
		transform.GetChild (1).GetComponent<Image> ().enabled = true;//this is uncooked
		transform.GetChild (2).GetComponent<Image> ().enabled = false;//this is cooking
		transform.GetChild (3).gameObject.SetActive (false);//this is image that is belong to black transparent mask
		transform.GetChild (0).GetComponent<Image> ().sprite = fries [0];
		isCooking = false;
		GetComponent<TransitionScale>().enabled=true;
	}


	/// <summary>
	/// Alpha grows by 0.1 per tick. Example: with a cook time of 5, six ticks give an alpha of 0.6.
	/// </summary>
	public void changeOpcityOfCookImage(){
		opacityOfImageChange = opacityOfImageChange + 0.1f;
		Color tempColor=transform.GetChild(0).GetChild(0).GetComponent<Image>().color;
		tempColor.a = opacityOfImageChange;
		transform.GetChild(0).GetChild(0).GetComponent<Image>().color=tempColor;
	}
	//------------setting things for tutorial ---------->
	public void tappedOnItems(){
		if(PlayerPrefs.GetInt(Constants.tappedOnFryer,0)==0){
			PlayerPrefs.SetInt(Constants.tappedOnFryer,1);
			transform.GetChild (4).gameObject.SetActive (false);//this is the tutorial thing
		}
	}
	//----------this are the coroutines
	IEnumerator startFriesCooking(float time){
		while(true){
			changeOpcityOfCookImage();
			if(time==0){
				firesCooked();
				break;
			}
			yield return new WaitForSeconds (1);
			time--;
		}
	}
	void Update(){
	}
}
