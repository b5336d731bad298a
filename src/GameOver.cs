/*
 * Drives the end-of-level popup. levelComplete or levelFail copies a five-slot result array into
 * fields, plays the matching clip when sound is on, activates the parent and plays the popup
 * animation. The display methods then read those fields or PlayerPrefs and write into fixed child
 * indexes of this transform, so the popup hierarchy's child order must match them. Coin counting
 * runs as a coroutine beside a ticking-sound coroutine. reStartGame and clickOnHomeButton set
 * Time.timeScale back to 1 before loading a scene, undoing the pause from sotpGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using KidozSDK;

public class GameOver : MonoBehaviour {
    public GameManager gameManager;
    public AudioClip counting;
    public AudioClip buttonSound;
    public AudioClip levelCompleteSound;
    public AudioClip levelFailSound;
    public AudioSource sourceToPlaySound;
    public Sprite[] stars;
    public int achievedStars;
    public int totalCustomers;
    public int serveCustomers;
    public int minutes;
    public int seconds;
    public bool isSoundOn = true;
    public Animation levelAnimation;
    public string animText;
    // Use this for initialization
    void Start () {
        // The preference defaults to 1 when never saved, so sound starts on; any stored value
        // other than 1 turns it off.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = true;
            }
        else
            {
            isSoundOn = false;
        }
        
    }
    /// <summary>
    /// levelInfo needs at least five entries: [0] total customers, [1] served, [2] minutes, [3]
    /// seconds, [4] stars. They are stored before the popup shows, so display methods called
    /// afterwards read this level's values.
    /// </summary>
    public void levelComplete(int[] levelInfo)
    {
        achievedStars = levelInfo[4];
        seconds = levelInfo[3];
        minutes =  levelInfo[2];
        serveCustomers = levelInfo[1];
        totalCustomers = levelInfo[0];
        if (isSoundOn)
        {
            sourceToPlaySound.PlayOneShot(levelCompleteSound, 1.0f);
        }
        
        levelAnimation = transform.GetComponent<Animation>();
        // The clip must exist on this object's Animation under exactly this name.
        animText = levelAnimation["Level Complete pop up"].name;
        // The parent is enabled before Play, because an inactive object does not animate.
        transform.parent.gameObject.SetActive(true);
        levelAnimation.Play(animText);
    }
    /// <summary>
    /// Works like levelComplete, except for the clip and that the sound starts before the fields
    /// are set.
    /// </summary>
    public void levelFail(int[] levelInfo)
    {
        if (isSoundOn)
        {
            sourceToPlaySound.PlayOneShot(levelFailSound, 1.0f);
        }
        
        achievedStars = levelInfo[4];
        seconds = levelInfo[3];
        minutes = levelInfo[2];
        serveCustomers = levelInfo[1];
        totalCustomers = levelInfo[0];
        levelAnimation = transform.GetComponent<Animation>();
        animText = levelAnimation["Level Fail pop up"].name;
        transform.parent.gameObject.SetActive(true);
        levelAnimation.Play(animText);
    }
    /// <summary>
    /// The first three children are the star slots. All are reset to stars[0], then the first
    /// achievedStars of them get stars[1]. With 2 stars, children 0 and 1 are filled and child 2
    /// stays empty. A value outside 1 to 3 leaves all three empty.
    /// </summary>
    public void setStars()
    {
        for (int i=0; i < 3; i++)
        {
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
        // Counting and the ticking sound run side by side, and the sound stops after about three
        // seconds whenever counting ends.
        StartCoroutine(runCounting(0.01f));
        StartCoroutine(playSound(3.0f));
    }
    public void countScore()
    {
        StartCoroutine(runCountingOfScore(0.1f));
    }
    
    /// <summary>
    /// Shows half the score, then the full score. With a score of 101, step is 50, giving 50 then
    /// 100, and the final line shows 101 because integer halves can fall short.
    /// </summary>
    IEnumerator runCountingOfScore(float time)
    {
        int score = PlayerPrefs.GetInt(Constants.highScore, 0);
        int step = (score / 2);
        int shownScore = step;
        for (int i = 0; i < 2; i++)
        {
            transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = shownScore.ToString();
            if (shownScore >= score)
            {

                break;
            }
            shownScore = shownScore + step;

            yield return new WaitForSeconds(time);
        }
        transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = score.ToString();
        transform.GetChild(4).GetChild(2).GetChild(0).transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
    public void showCustomers()
    {
        // Child 4 then child 1 holds the customer labels: the served count, then "/total", for
        // example 7 and "/10".
        transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Text>().text = serveCustomers.ToString();

        transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = "/"+totalCustomers;
    }
    public void showTime()
    {
        transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = minutes.ToString();
        // Two seconds come off when at least two remain. The field itself changes, so each further
        // call lowers it again. With 5 the label reads ":03"; with 11 it reads ":09" through the
        // zero-padding branch.
        if (seconds >= 2)
        {
            seconds = seconds - 2;
        }
        if (seconds > 9)
        {
            transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = ":" + seconds.ToString();
        }
        else
        {
            transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = ":0" + seconds.ToString();
        }
    }
    public void reStartGame()
    {
        // Time is unpaused first, because timeScale carries into the loaded scene.
        Time.timeScale = 1;
        if (isSoundOn)
        {
        }
        Application.LoadLevel(1);
  
        // A missing RemoveAds key reads as 0, so ads show unless a nonzero value was saved. A
        // loaded Kidoz interstitial is preferred; otherwise the ConsoliAds interstitial at index 0
        // is requested.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            #region KidozSDK
            if (Kidoz.getIsInterstitialLoaded())
            {
                Kidoz.showInterstitial();
            }
            else
            {
                ConsoliAds.Instance.ShowInterstitial(0);
            }
            #endregion
        }
    }
    public void sotpGame()
    {
        // Stops time-scaled updates and WaitForSeconds waits until reStartGame or
        // clickOnHomeButton sets the scale back to 1.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Counts up in twenty steps of coins/20, waiting time seconds between them. With 45 coins the
    /// step is 2, so it shows 2, 4 and so on up to 40, then 45 after the loop. With fewer than 20
    /// coins the step is 0, so it shows 0 twenty times before the real total.
    /// </summary>
    IEnumerator runCounting(float time)
    {
        int coins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
        int step = coins/20;
        int shownCoins = step;
        for (int i = 0; i < 20; i++)
        {
            transform.GetChild(3).GetChild(1).GetComponent<Text>().text = shownCoins.ToString();
            if (shownCoins >= coins)
            {
                
                break;
            }
            shownCoins = shownCoins + step;
            
            yield return new WaitForSeconds(time);
        }
        transform.GetChild(3).GetChild(1).GetComponent<Text>().text = coins.ToString();
        transform.GetChild(3).GetChild(1).GetComponent<Text>().transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
    public void runAd()
    {
        
    }
    public void clickOnHomeButton()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Plays the clip at half volume every 0.1 seconds and takes 0.1 off time on each pass until it
    /// reaches zero, about 30 ticks for 3.0. With sound off the loop still runs, silently.
    /// </summary>
    IEnumerator playSound(float time)
    {
        while (true)
        {
            if (isSoundOn)
            {
                sourceToPlaySound.PlayOneShot(counting, 0.5f);
            }
            time-= 0.1f;
            if (time<=0)
            {

                break;
            }
            yield return new WaitForSeconds(0.1f);
        }

    }
    void Update () {

	}
}
