/*
 * Drives the customer counter display: child 3 shows "/total", child 2 shows the current customer
 * number and child 0 shows an icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;



public class CustomersCountFF : MonoBehaviour {

	public UiManagerFF uiManagerff;
	public int totalCutomers;


	void Start () {
	
	}
	
	public void setTotalCustomers(int totalCutomersGM){
		totalCutomers = totalCutomersGM;
		transform.GetChild (3).GetComponent<Text> ().text = "/" + totalCutomers.ToString ();
	}

	public void upDateCustomer(int customerNumber){
		transform.GetChild (2).GetComponent<Text> ().text = customerNumber.ToString();
	}


	public void updateCutomerIcon(int numberForAppearanceOfCutomers){
		// The sprite is loaded from Resources by name, so 4 loads "c4". If the asset is missing,
		// Resources.Load returns null.
		transform.GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("c" + numberForAppearanceOfCutomers.ToString());
	}
	
	void Update () {
	
	}
}
