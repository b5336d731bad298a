/*
 * Keeps a running score stored in the highScoreFF preference. Start loads and shows it. addScore
 * plays a sound, adds the amount, saves it at once, plays the Coin Bar clip and refreshes the
 * child 1 text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreFF : MonoBehaviour {

public UiManagerFF uiManagerff;

public Animation scoreAnims;
public int score;
public string textAnim;

public AudioClip addScoreSound;
public AudioSource addScoreSource;
public bool isSoundOn;


void Start () {

		textAnim=scoreAnims["Coin Bar"].name;
		score=PlayerPrefs.GetInt (Constants.highScoreFF, 0);
		transform.GetChild (1).GetComponent<Text> ().text = score.ToString ();

		int soundSource =PlayerPrefs.GetInt (Constants.soundSource, 1);
		
		if (soundSource == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}
	
	public void addScore(int scoreOfOrder){
		if (isSoundOn == true) {
			addScoreSource.PlayOneShot(addScoreSound,1f);
		}
		score = score + scoreOfOrder;
		// The score is saved on every add: a stored 120 plus 30 writes 150 before the text
		// updates.
		PlayerPrefs.SetInt (Constants.highScoreFF, score);

		scoreAnims.Play (textAnim);

		showScore ();

	}

	public void showScore(){
		transform.GetChild (1).GetComponent<Text> ().text = score.ToString ();
	}


}
