using UnityEngine;
using UnityEngine.UI;

public class LevelManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;

    //for level selection dialogue
    public GameObject[] levels;

    public GameObject targetScreen;

    public GameObject[] levelDialogues;
	public GameObject[] truck;
    public AudioClip buttonSound;
    public AudioSource buttonSource;
    public bool isSoundOn;
    public GameObject guide;

    //stop level music
    public void StopLevelMusic()
    {
        ffGameManager.levelSelectionMusic.Stop();
        ffGameManager.playMusic();
    }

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
    }
    //////////////////////

    //called when the level selection button clicks
    public void DoActiveLevelSelctionDialogue()
    {
        gameObject.SetActive(true);
    }
    //////////////////////

    //called when the level selection dialogue will goes down
    public void DoDeActiveLevelSelctionDialogue()
    {
        gameObject.SetActive(false);
    }
    //////////////////////

    //which level is being played
    public void activeLevels(int numberOfLevels)
    {
        int i = 0;
        if (numberOfLevels < 51)
        {
            for (i = 0; i <= numberOfLevels; i++)
            {
                if (i < 50)
                {
                    levels[i].GetComponent<Button>().enabled = true;
                    levels[i].GetComponent<LevelFF>().levelIsPlayed = true;
                    levels[i].GetComponent<LevelFF>().achievedStars = PlayerPrefs.GetInt("levelFF" + i + "AchievedStars", 0);
                    levels[i].transform.GetChild(1).GetComponent<Text>().text = (i+1)+ "";
                    levels[i].GetComponent<LevelFF>().activeLevelsThings();
                }
            }
            // The highest unlocked level is the one not yet played. The loop already marked it
            // played, so the mark is cleared here. This is skipped at 50, where i - 1 passes 49.
            if (i - 1 < 50)
            {
                levels[i - 1].GetComponent<LevelFF>().levelIsPlayed = false;
            }

        }
    }
    /////////////////

    //which items are being unlocked
    public void unlockItems(int numberOfLevels)
    {
        if (numberOfLevels < 51)
        {
            for (int i = 0; i <= numberOfLevels; i++)
            {
                if (i < 50)
                {
                    levels[i].GetComponent<LevelFF>().unlockItem();
                }
            }

        }
    }
    /////////////////////

    //called when the level is selected
    public void levelSelectedLM(int selectedLevel, int[] levelInfo)
    {
        ffGameManager.levelSelectedGM(selectedLevel, levelInfo);
    }
    /////////////////

    //called when the level is fail
    public void levelFailLM(int[] levelInfo)
    {
        levelDialogues[1].GetComponent<GameOverFF>().levelFail(levelInfo);
    }
    /////////////////

    //called when the level is complete
    public void levelCompleteLM(int[] levelInfo)
    {
        levelDialogues[0].GetComponent<GameOverFF>().levelComplete(levelInfo);
    }
    /////////////////

    //called while the level is selected, for some know about the level what u have to do
    public void onTargetScreen(int totalCutomers, int currentLevel, int miniEarning)
    {
        currentLevel = currentLevel + 1;
        
        targetScreen.transform.GetChild(1).GetComponent<Text>().text = "LEVEL: " + currentLevel;

        //minimum earning
        targetScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = miniEarning.ToString();

        //customer
        targetScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = totalCutomers.ToString();

        //play the animation
        targetScreen.transform.parent.gameObject.SetActive(true);
        Animation targetScreenAnimation = targetScreen.GetComponent<Animation>();
        string anim = targetScreenAnimation["Target screen"].name;
        targetScreenAnimation.Play(anim);
    }

    public void clickOnPlayButton()
    {
        if(isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound);
        }

        Animation targetScreenAnimation = targetScreen.GetComponent<Animation>();
        string anim = targetScreenAnimation["Target screen pop down"].name;
        targetScreenAnimation.Play(anim);
        ffGameManager.playGame();
        // The guide is shown until "TComplete" is stored as nonzero.
        if (PlayerPrefs.GetInt("TComplete") == 0)
        {
            guide.SetActive(true);
        }
        else
        {
            guide.SetActive(false);
        }

    }


    public void clickOnHomeButton()
    {
        Time.timeScale = 1;
        if(isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound);
        }
        Application.LoadLevel(0);
    }
 

    // Update is called once per frame
    void Update()
    {

    }
}
