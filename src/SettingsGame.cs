/*
 * Runs the settings pop-up. Start reads the sound and music flags from PlayerPrefs and picks
 * matching icons. Each toggle flips the saved flag, swaps the icon and tells MainMenu to change
 * its sound flag or to start or stop its music. musicSoundImages holds four sprites: 0 and 1 are
 * sound on and off on child 2, and 2 and 3 are music on and off on child 3. The other buttons
 * click when sound is on, then animate the dialogue or open external pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsGame : MonoBehaviour
{
    public MainMenu mainMenu;
    public GameObject settingsDialogue;
    public Sprite[] musicSoundImages;

    //button sounds
    public AudioClip popUp;
    public AudioClip popDown;
    public AudioClip buttonSound;
    public AudioSource buttonSource;
    public bool isSoundOn;

    // Use this for initialization
    private void Start()
    {
        // The default of 1 matches MainMenu, so both scripts agree when the key has never been
        // written.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[0];
            isSoundOn = true;
        }
        else
        {
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[1];
            isSoundOn = false;
        }

        int musicSource = PlayerPrefs.GetInt(Constants.musicSource, 1);
        if (musicSource == 1)
        {
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[2];
        }
        else
        {
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[3];
        }
    }

    public void clickOnSettingsButton()
    {

        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popUp, 1f);
        }

        settingsDialogue.transform.parent.gameObject.SetActive(true);
        Animation anim = settingsDialogue.GetComponent<Animation>();
        string animationName = anim["Settings Pop up"].name;
        anim.Play(animationName);
    }

    //Used to stop and on sound
    public void toogleSound()
    {

        // The click uses the old flag, so turning sound off still clicks and turning it on is
        // silent.
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }

        // The direction comes from the stored value rather than isSoundOn, so this flag, MainMenu
        // and PlayerPrefs are realigned each time; a stored 1 becomes 0, MainMenu.stopSound runs
        // and sprite 1 is shown.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundSource == 1)
        {
            isSoundOn = false;
            PlayerPrefs.SetInt(Constants.soundSource, 0);
            mainMenu.stopSound();
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[1];
        }
        else
        {
            isSoundOn = true;
            PlayerPrefs.SetInt(Constants.soundSource, 1);
            mainMenu.onSound();
            settingsDialogue.transform.GetChild(2).GetComponent<Image>().sprite = musicSoundImages[0];
        }

    }

    public void toogleMusic()
    {

        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }

        // Music has no local flag; its state lives only in PlayerPrefs and in whether MainMenu's
        // source is playing.
        int musicSource = PlayerPrefs.GetInt(Constants.musicSource, 1);
        if (musicSource == 1)
        {
            mainMenu.stopMusic();
            PlayerPrefs.SetInt(Constants.musicSource, 0);
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[3];
        }
        else
        {
            mainMenu.playMusic();
            PlayerPrefs.SetInt(Constants.musicSource, 1);
            settingsDialogue.transform.GetChild(3).GetComponent<Image>().sprite = musicSoundImages[2];
        }
    }

    public void clickOnMoreApp()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }
        
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void clickOnAboutUs()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1f);
        }
        // The About Us page is the sibling at index 1 under the dialogue's parent;
        // clickOnCrossOfAboutUsPage hides the same object.
        settingsDialogue.transform.parent.GetChild(1).gameObject.SetActive(true);
    }

    //used to back to the the main menu UI
    public void clickOnCross()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1f);
        }
        // Only the pop-down clip is played here; clickOnSettingsButton activates the parent again
        // before each pop-up.
        Animation anim = settingsDialogue.GetComponent<Animation>();
        string animationName = anim["Settings Pop down"].name;
        anim.Play(animationName);
    }

    //Used to back to setting UI From about us page
    public void clickOnCrossOfAboutUsPage()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(popDown, 1f);
        }

        settingsDialogue.transform.parent.GetChild(1).gameObject.SetActive(false);
    }

    //Used to handle fb button 
    public void clickOnFbButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }

        Application.OpenURL("https://www.facebook.com/examplestudio");
    }

    //Used to handle twitter button 
    public void clickOnTwitterButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }

        Application.OpenURL("https://twitter.com/examplestudio");
    }

    //Used to handle youtube button 
    public void clickOnYoutubeButton()
    {
        if (isSoundOn)
        {
            buttonSource.PlayOneShot(buttonSound, 1f);
        }

        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
    // Update is called once per frame
    void Update()
    {

    }
}
