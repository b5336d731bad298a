/*
 * Forwards a coin index to the CoinsAnimationScriptFF on that element of coins, which starts a
 * delayed animation.
 */
using UnityEngine;

public class CoinsAnimationManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] coins;
	
	void Start () {

	}
	
	public void runCoinAnimationCaM(int coinNumber){
		coins [coinNumber].GetComponent <CoinsAnimationScriptFF> ().runAnimationOfCoins ();
	}

	void Update () {
	
	}
}
