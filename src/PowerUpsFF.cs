using UnityEngine;
using UnityEngine.UI;
public class PowerUpsFF : MonoBehaviour
{
	public PowerUpManagerFF	powerUpManagerFF;                           //power up manager reference
    public bool isPauseTimeUsed, isIncreaseTimeUsed, isAutonTrashUsed;  //bool to indicate that power up has been used

    public AudioClip    powerUpSound;                                    //for sound effect
    public AudioSource  powerUpSource;                                   //for sound source

    public bool isSoundOn;

    
	void Start()
    {
        int soundOn = PlayerPrefs.GetInt(Constants.soundSource, 1);      //getting the value of the sound on and off from the playerprefs.

        if (soundOn == 1)                                                //setting the bool as per the sound on playerpref.
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

    }

    /// <summary>
    /// used during pressing butonn on powerup the removes items when over cooked in inventory
    /// </summary>
    public void doAutoTrashOn()
    {
        int totalCoin = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        // Below the price, nothing happens and there is no feedback.
        if (totalCoin >= 130)
        {
            if (isSoundOn)
                powerUpSource.PlayOneShot(powerUpSound, 1f);                                                     //calling audio sourc for the shooting purposw 

            Animation animation = this.GetComponent<Animation>();                                               //calling animation reference for the mechanic effect
            animation.Play();                                                                                   //playing pit

            this.transform.GetComponent<Button>().enabled = false;
            powerUpManagerFF.doAutoTrashOnPuM();                                                                        //calling manager reference for the doing call

            if (!isAutonTrashUsed)
            {
                totalCoin = totalCoin - 130;
                isAutonTrashUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoin);
                powerUpManagerFF.showCoinsPuM();
            }
        }
    }
    /// <summary>
    /// used during pressing butonn on powerup the stops for sometime 
    /// </summary>
    public void stopTimeOfOrder()
    {
        int totalCoin = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        if (totalCoin >= 90)
        {
            if(isSoundOn)
            powerUpSource.PlayOneShot(powerUpSound, 1f);                                                        //calling audio sourc for the shooting purposw 

            Animation animation = this.GetComponent<Animation>();                                               //calling animation reference for the mechanic effect
            animation.Play();                                                                                   //playing pit

            this.transform.GetComponent<Button>().enabled = false;
            powerUpManagerFF.doTimeStopPuM();                                                                        //calling manager reference for the doing call
            if (!isPauseTimeUsed)
            {
                totalCoin = totalCoin - 90;
                isPauseTimeUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoin);
                powerUpManagerFF.showCoinsPuM();
            }
        }
    }
    /// <summary>
    /// used during pressing butonn on powerup the increase time remaining for the order
    /// </summary>
    public void increaseTimeOfOrder()
    {
        int totalCoin = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        if (totalCoin >= 50)
        {
            if (isSoundOn)
                powerUpSource.PlayOneShot(powerUpSound, 1f);                                                        //calling audio sourc for the shooting purposw 

            Animation animation = this.GetComponent<Animation>();                                               //calling animation reference for the mechanic effect
            animation.Play();                                                                                   //playing pit

            this.transform.GetComponent<Button>().enabled = false;
            powerUpManagerFF.doTimeIncreasePuM();                                                                        //calling manager reference for the doing call
            if (!isIncreaseTimeUsed)
            {
                totalCoin = totalCoin - 50;
                isIncreaseTimeUsed = true;
                PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoin);
                powerUpManagerFF.showCoinsPuM();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
