/*
 * Turns first-time tap hints on or off: at start, the first child of the plate, patty, sausage and
 * fryer objects is shown only while that object's saved flag is still 0, and
 * tappedOnPlateStartTotOfBurger shows the burger's hint.
 */
using UnityEngine;

public class TotrialFF : MonoBehaviour    
{
	public GameObject 					plate;
	public GameObject					burger;
	public GameObject					hotDog;
	public GameObject					patty;
	public GameObject					sausage;
	public GameObject					fryer;
	void Start()
	{
		// A missing key reads as 0, so every hint shows on a fresh install; any other stored value
		// hides it.
		int plateTouch = PlayerPrefs.GetInt(Constants.tappedOnPlate, 0);
		int pattyTouch = PlayerPrefs.GetInt(Constants.tappedOnPatty, 0);
		int sausageTouch = PlayerPrefs.GetInt(Constants.tappedOnSausage, 0);
		int fryerTouch = PlayerPrefs.GetInt(Constants.tappedOnFryer, 0);
		
		if(plateTouch == 0){

			plate.transform.GetChild(0).gameObject.SetActive(true);	
		}
		else{

			plate.transform.GetChild(0).gameObject.SetActive(false);
		}

		if(pattyTouch == 0)
			patty.transform.GetChild(0).gameObject.SetActive(true);
		else
			patty.transform.GetChild(0).gameObject.SetActive(false);

		if(sausageTouch == 0)
			sausage.transform.GetChild(0).gameObject.SetActive(true);
		else
			sausage.transform.GetChild(0).gameObject.SetActive(false);

				if(fryerTouch == 0)
			fryer.transform.GetChild(0).gameObject.SetActive(true);
		else
			fryer.transform.GetChild(0).gameObject.SetActive(false);

	}

	/// <summary>
	/// Each of these objects needs at least one child, since GetChild(0) is called without a check.
	/// </summary>
	public void tappedOnPlateStartTotOfBurger(){
		burger.transform.GetChild(0).gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
