/*
 * Drives the main menu. Start reads the sound and music flags from PlayerPrefs, starts analytics
 * and music, and hides the loading screen. Button handlers play a click only when isSoundOn is
 * true, then show pop-ups, open links or load scenes. SettingsGame flips isSoundOn through
 * stopSound and onSound. The Escape key and the quit button share one quit pop-up path, guarded by
 * isQuitPopUpActive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//Used to managge main menu UI
public class MainMenu : MonoBehaviour
{

    public GameObject play, store, gamePlayes;
    public AudioClip playSound;
    public AudioSource playSource;

    public AudioSource MMSource;
    public bool isSoundOn;
    public bool isMusicOn;
    public GameObject loadingScreen;
    public GameObject quitPopUp;

    /// <summary>
    /// True while the quit pop-up is open; it stops repeated Escape presses from reopening the
    /// pop-up and showing another interstitial, and only NoQuit clears it.
    /// </summary>
    bool isQuitPopUpActive;
    public GameObject smokeParticle;
    public GameObject storePopUp;
    public GoogleAnalyticsV4 googleAnalytics;

    // Use this for initialization
    void Start()
    {
        googleAnalytics.StartSession();
        googleAnalytics.LogScreen("MainMenu");


        // A missing key defaults to 1, so sound and music start on for a fresh install; any stored
        // value other than 1 counts as off.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        int musicSource = PlayerPrefs.GetInt(Constants.musicSource, 1);
        if (musicSource == 1)
        {
            // Music is started only here when the saved setting is on; otherwise MMSource stays
            // silent until playMusic is called.
            playMusic();
            isMusicOn = true;

        }
        else
        {
            isMusicOn = false;
        }

        play.GetComponent<Animation>().Play();

        loadingScreen.SetActive(false);
    }

    //Called when sign in fails
    public void GoogleGameCenterSignInFailed()
    {
        Debug.Log("Sign In Failed....");
    }

    //Called when sign in succeeds
    public void GoogleGameCenterSignInSucceded()
    {
        Debug.Log("Sign In Success....");
    }

    //Used to play music
    public void playMusic()
    {
        MMSource.Play();
    }

    //Used to stop music
    public void stopMusic()
    {
        MMSource.Stop();
    }

    //When play button is clicked
    public void clickOnPlay()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }

        loadingScreen.SetActive(true);
        loadingScreen.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playForward();
        loadingScreen.transform.GetChild(1).gameObject.GetComponent<TransitionMove>().playForward();

        // The one-second delay lets both transition pieces play forward before LoadGame replaces
        // the scene with build index 1.
        Invoke("LoadGame", 1.0F);
    }

    private void LoadGame()
    {
        Application.LoadLevel(1);
    }

    //When back button is clicked
    public void clickOnBack()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }

        gamePlayes.SetActive(false);
    }

    //When fast food button is clicked
    public void clickOnFastFood()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }

        // Loads build index 1 at once, without the loading screen or the delay that clickOnPlay
        // uses.
        Application.LoadLevel(1);
    }

    //When steakHouse button is clicked
    public void clickOnSteakHouse()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }
    }

    //When Achievement button is clicked
    public void clickOnAchievementButton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }
    }

    //When Store button is clicked
    public void clickOnStoreButton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }
        store.transform.parent.gameObject.SetActive(true); 

        Animation storeAnimation = store.GetComponent<Animation>();

        // Indexing by clip name and reading name gives back the same string; if no clip has that
        // name the indexer yields null and reading name throws.
        string animationclipname = storeAnimation["store pop up"].name;
        storeAnimation.Play(animationclipname);
    }

    public void clickOnCrossbutton()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }
        // The parent is made active here too, so the pop-down clip has an active object to play on
        // even if the parent was hidden.
        store.transform.parent.gameObject.SetActive(true);

        Animation storeAnimation = store.GetComponent<Animation>();

        string animationclipname = storeAnimation["store pop down"].name;
        storeAnimation.Play(animationclipname);
    }

    public void clickOnLeaderBoard()
    {
       
    }

    public void clickOnRewardedVedio()
    {
        if (isSoundOn)
        {
            playSource.PlayOneShot(playSound, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(!isQuitPopUpActive)
            {
                smokeParticle.SetActive(false);

                isQuitPopUpActive = true;
                quitPopUp.SetActive(true);
                // GetInt without a default returns 0 for a missing key, so an interstitial shows
                // unless RemoveAds was stored as non-zero; Kidoz is used when it has one loaded,
                // otherwise ConsoliAds.
                if (PlayerPrefs.GetInt("RemoveAds") == 0)
                {
                    if (KidozSDK.Kidoz.getIsInterstitialLoaded())
                    {
                        KidozSDK.Kidoz.showInterstitial();
                    }
                    else
                    {
                        ConsoliAds.Instance.ShowInterstitial(CAS_Interstitial.INTERSTITIAL_MEDIATION_FAN);
                    }
                }
            }
        }
    }

    //Used for to give 10 points of user
    public void rewardUser()
    {

        // Read, add, write back: a stored 0 becomes 10, a stored 35 becomes 45.
        int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        totalCoins += 10;
        PlayerPrefs.SetInt(Constants.totalCoins, totalCoins);
    }

    // Used to stop sound
    public void stopSound()
    {
        // Only the in-memory flag changes; SettingsGame.toogleSound writes the saved value before
        // calling this.
        isSoundOn = false;
    }

    // Used to turn sound on
    public void onSound()
    {
        isSoundOn = true;
    }

    //used to activate quit popup when back button is pressed
    public void OnQuitButtonClicked()
    {
        // Same steps as the Escape path in Update, so both entry points respect the same guard.
        if(!isQuitPopUpActive)
        {
            smokeParticle.SetActive(false);

            isQuitPopUpActive = true;
            quitPopUp.SetActive(true);
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                if (KidozSDK.Kidoz.getIsInterstitialLoaded())
                {
                    KidozSDK.Kidoz.showInterstitial();
                }
                else
                {
                    ConsoliAds.Instance.ShowInterstitial(CAS_Interstitial.INTERSTITIAL_MEDIATION_FAN);
                }
            }
        }
    }

    public void YesQuit()
    {
        Application.Quit();
    }
    public void NoQuit()
    {
        smokeParticle.SetActive(true);

        // Restores the smoke effect and clears the guard so the next Escape press or quit click
        // can open the pop-up and show an ad again.
        quitPopUp.SetActive(false); isQuitPopUpActive = false;
    }


    public void OnStoreButtonClicked()
    {
        storePopUp.SetActive(true);
    }
    public void OnStoreButtonCloseClicked()
    {
        storePopUp.SetActive(false);
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
}
