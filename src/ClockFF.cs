/*
 * Runs a minutes-and-seconds countdown for a level. startTimer shows the minute label and starts
 * runTimer, which ticks a seconds label once per second down to zero and then calls decreaseTime.
 * decreaseTime either takes off a minute and restarts the loop, or, at zero minutes, reports time
 * up through uiManagerFF. The stopTime flag, set by stopTimeOfOrder or getMinutes, is checked on
 * each tick and ends the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ClockFF : MonoBehaviour {
	public UiManagerFF uiManagerFF;
	public int orderTime;
	public Coroutine timerCoroutine;

	public AudioClip clockSound;
	public AudioSource clockSource;
	public bool isSoundOn;

	public int seconds;

	public bool stopTime;

	void Start(){
		int soundSource =PlayerPrefs.GetInt (Constants.soundSource, 1);
		
		if (soundSource == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}

	public void startTimer(int levelTime){
		orderTime=levelTime;
		// A levelTime of 3 shows "2:" because the first running minute is counted down by the
		// seconds loop.
		orderTime--;
		transform.GetChild (2).GetComponent<Text> ().text=orderTime.ToString()+":";
		timerCoroutine=StartCoroutine(runTimer(60.0F));
	}

	public void decreaseTime(){

		if (orderTime > 0) {
			orderTime -= 1;
			timerCoroutine=StartCoroutine(runTimer(60.0F));
			transform.GetChild (2).GetComponent<Text> ().text=orderTime.ToString()+":";
		}

		else {
				uiManagerFF.levelEndDueToTimeUpUM ();
		}
	}

	public void stopTimeOfOrder(){
		stopTime = true;
		StopCoroutine (timerCoroutine);
	}

	public void increaseTimeOfOrder(){
		orderTime += 1;
		transform.GetChild (2).GetComponent<Text> ().text=orderTime.ToString()+":";
	}

	public int getMinutes(){
		stopTime = true;
		return orderTime;
	}

	public int getSeconds(){
		return seconds;
	}


	IEnumerator runTimer(float time) {
		while (true) {
			// seconds takes the value from before the decrement, so the first tick stores 60 and
			// displays 59.
			seconds = (int)(time--);
			// Ticks play only in the last minute, for displayed values 3 down to 0.
			if(isSoundOn&& time<4f && orderTime==0){
			clockSource.PlayOneShot(clockSound,1f);
			}
			
			if(time>9)
			{
				transform.GetChild (3).GetComponent<Text> ().text=time.ToString();
			}
			else
			{
				transform.GetChild (3).GetComponent<Text> ().text="0"+time.ToString();
			}
			
			
			if (stopTime == true) {
				break;
			}
			
			if(time==0){
				decreaseTime();
				break;
			}
			yield return new WaitForSeconds(1.0f);
		}
	}

	void Update () {

	}
}
