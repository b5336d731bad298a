/*
 * Buys power-ups with coins kept in PlayerPrefs. Auto trash costs 130, time stop 90 and time
 * increase 50. Each purchase plays the sound and animation, disables this button and triggers the
 * effect through PowerUpManager. Each method ends by saving the balance and refreshing the coin
 * display.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public PowerUpManager powerUpManager;
    public bool isPauseTimeUsed;
    public bool isIncreaseTimeUsed;
    public bool isAutonTrashUsed;
    public AudioClip powerUpSound;
    public AudioSource powerUpSource;
    public bool isSoundOn;

    void Start()
    {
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

    public void doAutoTrashOn()
    {
        int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);

        // With 200 coins, auto trash runs and the balance becomes 70. With 100 coins, nothing runs
        // and the balance stays 100.
        if (totalCoins >= 130)
        {
            if(isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1f);
            }

            GetComponent<Animation>().Play();
            transform.GetComponent<UnityEngine.UI.Button>().enabled = false;
            
            powerUpManager.doAutoTrashOnPuM();

            // Coins are taken only while this flag is false, so the charge happens once per
            // component.
            if (isAutonTrashUsed == false)
            {
                totalCoins = totalCoins - 130;
                isAutonTrashUsed = true;

            }
        }

        // The balance is written back and the display refreshed even when the purchase did not
        // happen.
        PlayerPrefs.SetInt(Constants.totalCoins, totalCoins);
        powerUpManager.showCoinsPuM();
    }

    public void stopTimeOfOrder()
    {
        int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);

        // Same flow as auto trash at a price of 90.
        if (totalCoins >= 90)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1f);
            }

            GetComponent<Animation>().Play();
            transform.GetComponent<UnityEngine.UI.Button>().enabled = false;

            powerUpManager.doTimeStopPuM();

            if (isPauseTimeUsed == false)
            {
                totalCoins = totalCoins - 90;
                isPauseTimeUsed = true;
            }
        }

        PlayerPrefs.SetInt(Constants.totalCoins, totalCoins);
        powerUpManager.showCoinsPuM();
    }

    public void increaseTimeOfOrder()
    {
        int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);

        // Same flow at a price of 50.
        if (totalCoins >= 50)
        {
            if (isSoundOn)
            {
                powerUpSource.PlayOneShot(powerUpSound, 1f);
            }

            GetComponent<Animation>().Play();
            transform.GetComponent<UnityEngine.UI.Button>().enabled = false;

            powerUpManager.doTimeIncreasePuM();

            if (isIncreaseTimeUsed == false)
            {
                totalCoins = totalCoins - 50;
                isIncreaseTimeUsed = true;
            }
        }

        PlayerPrefs.SetInt(Constants.totalCoins, totalCoins);
        powerUpManager.showCoinsPuM();
    }

    void Update()
    {

    }
}
