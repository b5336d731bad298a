/*
 * Drives one button on the level-selection screen. Start reveals the scene by playing the loading
 * screen's two transition children in reverse. clickOnSelectLevelButton plays them forward, and
 * two seconds later StartGame passes this level's settings to LevelManagerFF, plays them in
 * reverse again and switches the music. activeLevelsThings shows the completed sprite and the
 * earned stars, and unlockItem unlocks this level's items.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFF : MonoBehaviour {

    public LevelManagerFF levelManagerFF;
    public GameObject[] itemsForUnlock;
    public Sprite complete;
    /// <summary>
    /// StartGame copies these settings into levelInfo, and LevelManagerFF sets achievedStars before
    /// calling activeLevelsThings.
    /// </summary>
    public int totalCustomers, serveCustomers, achievedStars, timeOfLevel;
    public bool levelIsPlayed, isGlassFilled;
    public AudioClip levelSelectSound;
    public AudioSource levelSelectSource;
    public bool isSoundOn;
    public int minimumEarning;
    public GameObject loadingScreen;

    void Start()
    {
        int soundSourceSave = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSourceSave == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        loadingScreen.SetActive(true);
        // Children 0 and 1 of the loading screen must each carry a TransitionMove.
        loadingScreen.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playReverse();
        loadingScreen.transform.GetChild(1).gameObject.GetComponent<TransitionMove>().playReverse();
    }

    public void activeLevelsThings()
    {
        GetComponent<Image>().sprite = complete;
        if (achievedStars == 1)
        {
            // Children 2 to 4 are the star images, and a value outside 1 to 3 enables none of
            // them.
            transform.GetChild(2).GetComponent<Image>().enabled = true;
        }
        else if (achievedStars == 2)
        {
            transform.GetChild(2).GetComponent<Image>().enabled = true;
            transform.GetChild(3).GetComponent<Image>().enabled = true;
        }
        else if (achievedStars == 3)
        {
            transform.GetChild(2).GetComponent<Image>().enabled = true;
            transform.GetChild(3).GetComponent<Image>().enabled = true;
            transform.GetChild(4).GetComponent<Image>().enabled = true;
        }
    }

    public void clickOnSelectLevelButton()
    {
        if(isSoundOn)
        {
            levelSelectSource.PlayOneShot(levelSelectSound);
        }

        loadingScreen.SetActive(true);
        loadingScreen.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playForward();
        loadingScreen.transform.GetChild(1).gameObject.GetComponent<TransitionMove>().playForward();
        levelManagerFF.ffGameManager.cameFromLevelComplete = false;
        // The two-second delay gives the forward transition time to play before StartGame runs.
        Invoke("StartGame", 2.0f);
    }

    //this level was for being unlock item
    public void unlockItem()
    {
        for (int i = 0; i < itemsForUnlock.Length; i++)
        {
            UnlockThingsFF thing = itemsForUnlock[i].GetComponent<UnlockThingsFF>();
            // Items marked as plates use a separate unlock path.
            if (thing.plates)
            {
                thing.unlockPlates();
            }
            else
            {
                thing.unlockItem();
            }
        }
    }

    void StartGame()
    {
        // Only three of the four slots are filled, so index 3 stays 0.
        int[] levelInfo = new int[4];
        levelInfo[0] = totalCustomers;
        levelInfo[1] = timeOfLevel;
        levelInfo[2] = minimumEarning;
        // The level number is this GameObject's tag parsed as an integer, so the tag must be
        // numeric or int.Parse throws.
        levelManagerFF.levelSelectedLM(int.Parse(tag), levelInfo);
        loadingScreen.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playReverse();
        loadingScreen.transform.GetChild(1).gameObject.GetComponent<TransitionMove>().playReverse();
        levelManagerFF.StopLevelMusic();
    }

    void Update()
    {
    }
}
