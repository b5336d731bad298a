/*
 * Runs the end-of-level pop-up for both outcomes. levelComplete or levelFail stores the five level
 * figures, plays a sound and starts the matching animation. setStars, showCustomers and showTime
 * then read those fields to fill child UI elements, so the figures must be stored before those
 * three run. countCoins rolls a coin count up, then saves the total plus a random tip to
 * PlayerPrefs and refreshes the shared coin display. Sound is muted through isSoundOn, which is
 * read once in Start, and the rate-us, restart, home and rewarded-video buttons keep their flags
 * and coins in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverFF : MonoBehaviour {

    public FFGameManager ffGameManager;
    public AudioClip counting, buttonSound, levelCompleteSound, levelFailSound;
    public AudioSource sourceToPlaySound;
    /// <summary>
    /// setStars draws index 0 on unearned stars and index 1 on earned ones, so the array needs at
    /// least two sprites.
    /// </summary>
    public Sprite[] stars;

    //my veriables
    public int achievedStars, totalCustomers, serveCustomers, minutes, seconds;
    public Animation levelAnimation;
    public string animText;
    public Text tip, totalEarning;
    public GameObject rateUsDialogue;
    /// <summary>
    /// Holds the saved coin total plus tip, written by runCounting.
    /// </summary>
    private int totalCoinsWithTip;
    public GameObject rateUsPopUp;

    //for sound bool
    public bool isSoundOn = true;

    void Start()
    {
        //for sound
        int soundSourceSave = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if(soundSourceSave==1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }
	
	//callled when level completes
    public void levelComplete(int[] levelInfo)
    {
        // levelInfo needs five entries: [0] total customers, [1] served, [2] minutes, [3] seconds, [4] stars.
        achievedStars = levelInfo[4];
        serveCustomers = levelInfo[1];
        totalCustomers = levelInfo[0];
        minutes = levelInfo[2];
        seconds = levelInfo[3];
        if (isSoundOn)
        {
            sourceToPlaySound.PlayOneShot(levelCompleteSound);
        }

        levelAnimation = GetComponent<Animation>();
        // The clip is looked up by name in the Animation's own states, so a state with this exact
        // name must exist on the same GameObject.
        animText = levelAnimation["Level Complete pop up"].name;
        // The parent is activated before the animation plays so the pop-up is visible while it
        // runs.
        transform.parent.gameObject.SetActive(true);
        levelAnimation.Play(animText);

        // After each third level from 3 to 45, as given by the stored current level, the rate-us
        // pop-up opens one second later.
        if (PlayerPrefs.GetInt(Constants.currentLevelFF) == 3 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 6 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 9 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 12
            || PlayerPrefs.GetInt(Constants.currentLevelFF) == 15 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 18 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 21
            || PlayerPrefs.GetInt(Constants.currentLevelFF) == 24 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 27 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 30
            || PlayerPrefs.GetInt(Constants.currentLevelFF) == 33
        || PlayerPrefs.GetInt(Constants.currentLevelFF) == 36 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 39 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 42  
        || PlayerPrefs.GetInt(Constants.currentLevelFF) == 45 )
        {
            Invoke("ShowRateUs", 1.0f);
        }

    }

    void ShowRateUs()
    {
        rateUsPopUp.SetActive(true);
    }

    public void NoRateUs()
    {
        rateUsPopUp.SetActive(false);
    }

    public void YesRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilalio.food.court.cooking.game");
    }

    public void levelFail(int[] levelInfo)
    {
        if(isSoundOn)
        {
            sourceToPlaySound.PlayOneShot(levelFailSound);
        }
        achievedStars = levelInfo[4];
        serveCustomers = levelInfo[1];
        totalCustomers = levelInfo[0];
        minutes = levelInfo[2];
        seconds = levelInfo[3];
        levelAnimation = GetComponent<Animation>();
        animText = levelAnimation["Level Fail pop up"].name;
        transform.parent.gameObject.SetActive(true);
        levelAnimation.Play(animText);
    }

    public void setStars()
    {
        for (int i = 0; i < 3; i++)
        {
            // All three star slots are reset to the empty sprite first, so a value outside 1 to 3
            // leaves them all empty; children 0 to 2 must be the star images.
            transform.GetChild(i).GetComponent<Image>().sprite = stars[0];
        }
        if (achievedStars == 1)
        {
            transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
        }
        else if (achievedStars == 2)
        {
            transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
            transform.GetChild(1).GetComponent<Image>().sprite = stars[1];
        }
        else if (achievedStars == 3)
        {
            transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
            transform.GetChild(1).GetComponent<Image>().sprite = stars[1];
            transform.GetChild(2).GetComponent<Image>().sprite = stars[1];
        }
    }

    public void countCoins()
    {
        StartCoroutine(runCounting(0.01f));
        // The counting sound ticks alongside the coin roll-up for about 1.5 seconds.
        StartCoroutine(playSound(1.5f));
    }

    public void countScore()
    {
        StartCoroutine(runCountingOfScore(0.1f));
    }

    public void showCustomers()
    {
        // Child 4 holds the stat rows: child 0 is time, child 1 is customers and child 2 is score,
        // each split into two Text parts.
        transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Text>().text = serveCustomers+"";
        transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = "/"+totalCustomers;
    }

    public void showTime()
    {
        transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = minutes.ToString();
        // Seconds are padded to two digits, so 2 minutes 5 seconds shows as "2" and ":05".
        transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = ":" + seconds.ToString("00");
    }

    public void reStartGame()
    {
        Time.timeScale = 1;
        if(isSoundOn)
        {
            sourceToPlaySound.PlayOneShot(buttonSound);
        }
        Application.LoadLevel(1);
        ffGameManager.cameFromLevelComplete = true;
        // Stores 1 to record that scene 1 was loaded from this pop-up.
        PlayerPrefs.SetInt("CameFromLevelComplete", 1);
    }

    public void sotpGame()
    {
        // Time is frozen only after the player has answered the rate-us dialogue with like or
        // dislike.
        if (PlayerPrefs.GetInt("isRateUsCalled", 0) == 1)
        {
            Time.timeScale = 0;
        }
    }


    IEnumerator runCountingOfScore(float time)
    {
        int highScore = PlayerPrefs.GetInt(Constants.highScoreFF, 0);

        // The score climbs in two halves: a high score of 100 shows 50 and then 100.
        int step = highScore / 2;
        int shownScore = step;
        for (int i = 0; i < 2; i++)
        {
            transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = shownScore.ToString();
            if (shownScore >= highScore)
            {
                break;
            }
            shownScore = shownScore + step;
            yield return new WaitForSeconds(time);
        }
    }
    
    IEnumerator runCounting(float time)
    {
        int totalCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        
        // The coins climb in twenty steps: 1000 shows 50, 100 and so on up to 1000. Below 20 the
        // step is 0, so 0 is shown on all twenty ticks.
        int step = totalCoins / 20;
        int shownCoins = step;
        for (int i = 0; i < 20; i++)
        {
            transform.GetChild(3).GetChild(1).GetComponent<Text>().text = shownCoins.ToString();
            if (shownCoins >= totalCoins)
            {
                break;
            }
            shownCoins = shownCoins + step;
            yield return new WaitForSeconds(time);
        }

        // The rolled-up figure is then replaced by this level's LevelCoins value.
        transform.GetChild(3).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("LevelCoins").ToString();
        transform.GetChild(3).GetChild(1).localScale = new Vector3(1, 1, 1);

        //tips random
        int tipNo = Random.Range(2, 5);
        tip.text = tipNo.ToString();

        totalCoinsWithTip = totalCoins + tipNo;

        //showing total coins
        totalEarning.text = PlayerPrefs.GetInt("LevelCoins").ToString();
        // The saved total is the earlier total plus the tip, so 500 and a tip of 3 saves 503; the
        // shared coin text is refreshed from that saved value.
        PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoinsWithTip);
        CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
    }

    public void runAd()
    {
        int AdCounter = PlayerPrefs.GetInt("AdCounter", 0);
        // The stored counter runs 1, 2, 3, 4. On the fifth call it resets and stores 1 again, so
        // callRateUsDialogue runs on every fourth call after the first cycle.
        if(AdCounter>3)
        {
            AdCounter = 0;
            callRateUsDialogue();
        }
        AdCounter++;
        PlayerPrefs.SetInt("AdCounter", AdCounter);
    }

    public void callRateUsDialogue()
    {
    }

    public void clickOnLikeButton()
    {
        // Like and dislike both store 1, which sotpGame checks; "not now" only closes the dialogue
        // and leaves the flag as it was.
        PlayerPrefs.SetInt("isRateUsCalled",1);
        closeDialogueOfRateUS();
    }

    public void clickOnDontLikeButton()
    {
        PlayerPrefs.SetInt("isRateUsCalled", 1);
        closeDialogueOfRateUS();
    }

    public void clickOnNotNow()
    {
        closeDialogueOfRateUS();
    }

    void closeDialogueOfRateUS()
    {
        Animation rateUsDialogueAnimation = rateUsDialogue.GetComponent<Animation>();
        string animationName = rateUsDialogueAnimation["Rate US Down Animation"].name;
        rateUsDialogueAnimation.Play(animationName);
        // The dialogue's parent is hidden one second later, after the down animation has had time
        // to play.
        StartCoroutine(hideParentOfRateDialogue());

    }

    IEnumerator hideParentOfRateDialogue()
    {
        yield return new WaitForSeconds(1f);
        rateUsDialogue.transform.parent.gameObject.SetActive(false);
    }

    public void clickOnHomeButton()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    IEnumerator playSound(float time)
    {
        while(true)
        {
            if(isSoundOn)
            {
                sourceToPlaySound.PlayOneShot(counting, 0.5f);
            }
            // Each tick takes 0.1 from the budget, so 1.5 gives about fifteen sounds, 0.1 seconds
            // apart.
            time -= 0.1f;
            if(time<=0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    //for rewarded video ad
    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means the handler only runs while this
        // object is enabled and is never added twice.
        ConsoliAds.onRewardedVideoAdCompletedEvent += RewardAfterVideo;
    }
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardAfterVideo;
    }

    void RewardAfterVideo()
    {
        // The reward is twice the level's coins, so 40 level coins adds 80 to the saved total.
        int Reward = PlayerPrefs.GetInt("LevelCoins") + PlayerPrefs.GetInt("LevelCoins");
        PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) + Reward);   
    }
    void Update()
    {

    }
    ////////////////////////////

    public void WatchVideoToEarnFiftyCoins()
    {
        // The first ad service's rewarded video is used if one is loaded; otherwise the second
        // service is asked for a rewarded video with argument 3.
        if (KidozSDK.Kidoz.getIsRewardedLoaded())
            KidozSDK.Kidoz.showRewarded();
        else
            ConsoliAds.Instance.ShowRewardedVideo(3);
    }

}
