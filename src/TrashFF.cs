/*
 * Lets the player drop items into a bin. A cooked, burned or plate item entering the trigger opens
 * the lid and arms the bin, and leaving closes it. Dropping an item while the bin is armed charges
 * Constants.trashedCoins from the saved coin total, flashes the goldCut text, hands the item to
 * ffGameManager and resets plate or grill state. Dropping while not armed only sets
 * setTriggerOfGameManager to 4. Colliders named "cake plate" are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TrashFF : MonoBehaviour {

	public FFGameManager ffGameManager;

	public GameObject trashedItemDelete; 
	public GameObject goldCut;

	public Sprite[] trashLids;			

	public bool isTrashTrigger;

	public AudioClip itemPlaceSound;
	public AudioSource itemPlaceSource;
	public bool isSoundOn;

	void Start(){
		int soundSource =PlayerPrefs.GetInt (Constants.soundSource,1);
		
		if (soundSource == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}

	}
	
	/// <summary>
	/// Opens the lid (trashLids[0]) and arms the bin. An exit by the same kinds of item closes it
	/// again.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other){
		
		// Every other collider that enters must carry ItemSpecificationsFF, because its fields are
		// read without a null check.
		if (other.transform.name != "cake plate") {
			if (other.GetComponent<ItemSpecificationsFF> ().isCooked || other.GetComponent<ItemSpecificationsFF> ().isBurned || other.GetComponent<ItemSpecificationsFF> ().isPlate == true) {
				transform.GetComponent<Image> ().sprite = trashLids [0];
				isTrashTrigger = true;
			}
		}
	}
	
	IEnumerator Stop(){

		yield return new WaitForSeconds(0.7f);
		
		// After 0.7 seconds the text is made fully transparent and its fade is stopped, which
		// hides the flash.
		goldCut.GetComponent<Text> ().color = new Color (1f, 0, 0, 0);
		goldCut.GetComponent<TransitionAlpha> ().enabled=false;
	}
	
	public void OnTriggerExit2D(Collider2D other){
		if (other.transform.name != "cake plate") {
			if (other.GetComponent<ItemSpecificationsFF> ().isCooked || other.GetComponent<ItemSpecificationsFF> ().isBurned || other.GetComponent<ItemSpecificationsFF> ().isPlate == true) {
				transform.GetComponent<Image> ().sprite = trashLids [1];
				isTrashTrigger = false;
			}
		}
	}
	
	
	public void checkIfTrashItemThenTrash(GameObject trashedItem){
		
		if (isTrashTrigger == true) {
			// The bin is disarmed at once, so a second drop before another trigger enter takes the
			// else branch.
			isTrashTrigger =false;
			trashedItemDelete=trashedItem;
			if (isSoundOn) {
			itemPlaceSource.PlayOneShot (itemPlaceSound,1f);
			}
			int finalCoins=PlayerPrefs.GetInt (Constants.totalCoinsFF, 0);
			// No lower bound is applied, so the saved total can go below zero.
			finalCoins -= Constants.trashedCoins;
			PlayerPrefs.SetInt (Constants.totalCoinsFF, finalCoins);
			
			ffGameManager.showCoinsGm ();
			
			
			goldCut.SetActive(true);
			goldCut.GetComponent<Text>().color=new Color(1,0,0,1);
			goldCut.GetComponent<TransitionAlpha>().enabled=true;
			StartCoroutine("Stop");
			
			ffGameManager.trashItemGM(trashedItem);
			StartCoroutine (waitForDelete(0.5f)); 
			
			ffGameManager.setTriggerOfGameManager=3;
			
			if(trashedItem.GetComponent<ItemSpecificationsFF>().isPlate){
				
				// The plate's tag must parse as an integer; otherwise int.Parse throws before the
				// plate changes are made.
				ffGameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
				
			}
			if(trashedItem.GetComponent<ItemSpecificationsFF> ().isPatty||trashedItem.GetComponent<ItemSpecificationsFF> ().isSausage){
				
				trashedItem.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill=true;
				ffGameManager.doChangesOnStoveGM(trashedItem);
			}
			
		} else {
			
			ffGameManager.setTriggerOfGameManager=4;
			
		}
	}
	
	IEnumerator waitForDelete(float time){
		yield return new WaitForSeconds(time);
		transform.GetComponent<Image> ().sprite = trashLids [1];
	}




	void Update () {

	}
}
