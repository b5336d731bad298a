/*
 * Forwards power-up requests from PowerUps buttons to GameManager, along with refreshing the coin
 * display.
 */
using UnityEngine;

public class PowerUpManager : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject[] powerUps;

    public void doAutoTrashOnPuM()
    {
        gameManager.doAutoTrashOnGM();
    }

    public void doTimeStopPuM()
    {
        gameManager.dotimeStopOnGM();
    }

    public void doTimeIncreasePuM()
    {
        gameManager.dotimeIncreaseOnGM();
    }

    public void showCoinsPuM()
    {
        gameManager.showCoinsGm();
    }

    void Start()
    {
    }
    
    void Update()
    {
    }
}
