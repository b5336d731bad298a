/*
 * A level button on the level-select screen. Start reads the sound preference, activeLevelsThings
 * marks the button complete and shows its stars, clickOnSelectLevelButton hands the level's
 * settings to LevelManager, and unlockItem calls UnlockThings.unlockItem on each listed object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    public LevelManager levelManager;
    public Sprite complete;
    public GameObject[] itemsForUnlock;
    public int totalCustomers;
    public int serveCustomers;
    public int achievedStars;
    public int timeOfLevel;
    public int randomRangeOfOrderNumber;
    public bool levelIsPlayed;
    public bool isGlassFilled;
    public AudioClip levelSelectSound;
    public AudioSource levelSelectSource;
    public bool isSoundOn;
    private void Start()
    {
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource,1);
        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
    }
    public void activeLevelsThings ()
    {
        
        // The complete sprite is set for any star count. Star images are children 1 to 3, child 0
        // is left alone, and a count outside 1 to 3 shows no stars.
        transform.GetComponent<Image>().sprite = complete;
        if (achievedStars == 1)
        {
            transform.GetChild(1).GetComponent<Image>().enabled = true;
        }else if(achievedStars == 2)
        {
            transform.GetChild(1).GetComponent<Image>().enabled = true;
            transform.GetChild(2).GetComponent<Image>().enabled = true;
        }
        else if (achievedStars == 3)
        {
            transform.GetChild(1).GetComponent<Image>().enabled = true;
            transform.GetChild(2).GetComponent<Image>().enabled = true;
            transform.GetChild(3).GetComponent<Image>().enabled = true;
        }
    }
    public void clickOnSelectLevelButton()
    {
        if (isSoundOn)
        {
            levelSelectSource.PlayOneShot(levelSelectSound, 1.0f);
        }
        // Only indexes 0 to 2 are filled, with customers, level time and order range; index 3
        // stays 0.
        int[] levelInfo = new int[4];
        levelInfo[0] = totalCustomers;
        levelInfo[1] = timeOfLevel;
        levelInfo[2] = randomRangeOfOrderNumber;
        // The level number is this object's tag, which must parse as an integer or int.Parse
        // throws.
        levelManager.levelSelectedLM(int.Parse(transform.tag) , levelInfo);
    }
    public void unlockItem()
    {
        int length = itemsForUnlock.Length;
        for (int i=0;i< length; i++)
        {
            itemsForUnlock[i].GetComponent<UnlockThings>().unlockItem();
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
