/*
 * Shows and animates one coin two seconds after runAnimationOfCoins is called.
 */
using UnityEngine;

public class CoinsAnimationScriptFF : MonoBehaviour {

	public CoinsAnimationManagerFF coinsAnimationManagerff;
	public GameObject coinsBar;
	
	
	void Start () {
	
	}

	public void runAnimationOfCoins () {
			Invoke("StartCoinsAnimation",2.0f);	
	}

	public void runCoinsBarAnimation(){

	}

	void Update () {
	
		
	}


	void StartCoinsAnimation(){
		
			transform.gameObject.SetActive (true);
			
			Animation animation = transform.GetComponent<Animation> ();
			// Plays the clip that has the same name as this GameObject, so renaming the object or
			// the clip breaks the lookup.
			string clipName = animation [transform.name].name;
			animation.Play (clipName);

	}

}
