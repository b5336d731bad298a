/*
 * Handles the pause dialog. Pausing activates the dialog, plays its pop-up sound and animation,
 * may show an interstitial ad and freezes time one second later. Resume, home and restart restore
 * Time.timeScale before hiding the dialog or loading a scene. Sounds play only when the
 * soundSource preference is 1 or unset.
 */
using UnityEngine;
using KidozSDK;

public class PauseScriptFF : MonoBehaviour {
	
	public UiManagerFF uiManagerff;
	
	public GameObject pauseDialogue;
	public AudioClip pausePopUpSound;
	public AudioClip pausePopDownSound;
	public AudioClip buttonClick;
	
	public AudioSource pauseSource;
	public bool isSoundOn;
	
	public Animation pauseAnimation;
	public string animType;
	
	void Start(){
		int soundSource =PlayerPrefs.GetInt (Constants.soundSource, 1);
		
		if (soundSource == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
		pauseAnimation=pauseDialogue.GetComponent<Animation>();
		
	}
	
	public void pauseButtonClicked(){
		Debug.Log ("pause");
		
		pauseDialogue.transform.parent.gameObject.SetActive(true);
		
		if (isSoundOn == true) {
			pauseSource.PlayOneShot (pausePopUpSound, 1.0f);
		}
		
		animType = pauseAnimation ["Pause Dialogue pop up"].name;
		pauseAnimation.Play (animType);

		// A missing RemoveAds key reads as 0, so ads show until the key is set to another value.
		// Kidoz is used when its interstitial is loaded.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (Kidoz.getIsInterstitialLoaded ()) {
				Kidoz.showInterstitial();
			} else {
				ConsoliAds.Instance.ShowInterstitial(0);
			}
		}
		
		// The freeze waits a second so the pop-up animation can play. resumeButtonClicked cancels
		// it so that a quick resume is not frozen afterwards.
		Invoke ("Wait", 1.0f);
	}
	
	void Wait(){
		Time.timeScale = 0;
	}
	
	public void resumeButtonClicked(){
		Debug.Log ("resume");
		CancelInvoke ("Wait");
		Time.timeScale = 1f;
		pauseDialogue.transform.parent.gameObject.SetActive(false);
		if (isSoundOn == true) {
			pauseSource.PlayOneShot (buttonClick, 1.0f);
		}
		
		animType = pauseAnimation ["Pause Dialogue pop down"].name;
		pauseAnimation.Play (animType);
		
		Time.timeScale = 1f;
		if (isSoundOn == true) {
			pauseSource.PlayOneShot (pausePopDownSound, 1.0f);
		}
	}
	
	public void homeButtonClicked(){
		// timeScale is global and carries over across scene loads, so it is reset before leaving.
		Time.timeScale=1f;
		if (isSoundOn == true) {
			pauseSource.PlayOneShot (buttonClick, 1.0f);
		}
		uiManagerff.setOldCullingMask();
		Application.LoadLevel (0);
	}
	
	public void reStartButtonClicked(){
		Time.timeScale = 1f;
		uiManagerff.setOldCullingMask();
		if (isSoundOn == true) {
			pauseSource.PlayOneShot (buttonClick, 1.0f);
		}
		Application.LoadLevel (1);
	}
	
	void Update () {
		
	}
}
