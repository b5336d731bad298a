using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the level-selection grid and forwards level start, fail and complete events between the
/// level buttons, the game-over dialogues and the GameManager.
/// </summary>
public class LevelManager : MonoBehaviour
{

    public GameManager gameManager;

    public GameObject targetScreen;
    public GameObject[] levels;
    public GameObject[] levelDialogues;

    public AudioClip buttonSound;
    public AudioSource buttonSource;
    public bool isSoundOn;

    // Use this for initialization
    private void Start()
    {

        // A missing key reads as 1, so sound is on until the player turns it off.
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

    //Used to actiate dialogue to select level
    public void DoActiveLevelSelctionDialogue()
    {
        this.transform.parent.gameObject.SetActive(true);
    }

    //Used to dactiate dialogue to select level
    public void DoDeActiveLevelSelctionDialogue()
    {
        this.transform.parent.gameObject.SetActive(false);
    }

    //Used for to set values of levels to active
    public void activeLevels( int numberOfLevels )
    {
        int count = 0;
        if ( numberOfLevels < 21 )
        {
            // The bound is inclusive so the next, unplayed level is unlocked as well as every
            // played one.
            for ( count = 0; count <= numberOfLevels; count++ )
            {
                if ( count < 20 )
                {
                    levels[count].GetComponent<Button>().enabled = true;
                    levels[count].GetComponent<Level>().levelIsPlayed = true;
                    // Stars are stored per level under "level<index>AchievedStars", with 0 for a
                    // level never scored.
                    levels[count].GetComponent<Level>().achievedStars = PlayerPrefs.GetInt("level"+count+"AchievedStars", 0);        
                    levels[count].transform.GetChild(0).GetComponent<Text>().text = (count+1).ToString();

                    levels[count].GetComponent<Level>().activeLevelsThings();
                }
            } // end of for

            // After the loop count is numberOfLevels + 1, so this clears the played flag on the
            // newest unlocked level. For 20, count - 1 passes 19 and nothing is cleared.
            if ( count - 1 < 20 )
            {
                levels[count-1].GetComponent<Level>().levelIsPlayed = false;
            }
        }
    }

    //Used for to unlock items
    public void unlockItems( int numberOfLevels )
    {
        if ( numberOfLevels < 21 )
        {
            for ( int count = 0; count <= numberOfLevels; count++ )
            {
                if ( count < 20 )
                {
                    levels[count].GetComponent<Level>().unlockItem();
                }
            }
        }
    }

    //Get the level which have been selected
    public void levelSelectedLM( int selectedLevel, int[] levelInfo )
    {
        gameManager.levelSelectedGM( selectedLevel, levelInfo );
    }

    //Get the level which have gameOver
    public void levelFailLM( int[] levelInfo )
    {
        levelDialogues[1].GetComponent<GameOver>().levelFail( levelInfo );
    }

    //Get the completed level
    public void levelCompleteLM( int[] levelInfo )
    {
        levelDialogues[0].GetComponent<GameOver>().levelComplete( levelInfo );
    }

    //used to show target pop-up screen
    public void onTargetScreen( int totalCutomers, int currentLevel )
    {
        // currentLevel arrives 0-based and is shown 1-based, so 0 displays as "LEVEL: 1".
        currentLevel++;
   
        int totalCoins = PlayerPrefs.GetInt( Constants.totalCoins, 0 );

        // These child indices assume the target screen's layout: title at 1, coins at 2/1,
        // customers at 3/0.
        targetScreen.transform.GetChild(1).GetComponent<Text>().text = "LEVEL: "+currentLevel.ToString();
        targetScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = totalCoins.ToString();
        targetScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = totalCutomers.ToString();
        // The parent is activated before the animation plays so the clip runs on a visible object.
        targetScreen.transform.parent.gameObject.SetActive(true);
        Animation anim = targetScreen.GetComponent<Animation>();
        string animationName = anim["Target screen"].name;
        anim.Play(animationName);
    }

    //When clicked on play button
    public void clickOnPlayButton()
    {
        if ( isSoundOn )
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }
        Animation anim = targetScreen.GetComponent<Animation>();
        string animationName = anim["Target screen pop down"].name;
        anim.Play(animationName);

        gameManager.playGame();
    }

    //When clicked on Home
    public void clickOnHomeButton()
    {
        // Resets time scale in case gameplay was paused, because timeScale carries over into the
        // loaded scene.
        Time.timeScale = 1f;
        if ( isSoundOn )
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }
        Application.LoadLevel(0);
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

}
