using UnityEngine;

/// <summary>
/// Forwards power-up actions from the buttons to FFGameManager.
/// </summary>
public class PowerUpManagerFF : MonoBehaviour
{
    public FFGameManager		ffGameManager;
    public GameObject[]         powerUps;               //power Ups array reference

   
    void Start()
    {
        
    }

    /// <summary>
    /// doAutoTrashOnPuM is called when the auto trash is activated from the power up. This will remove the item from plate when it is over cooked.
    /// </summary>
    public void doAutoTrashOnPuM()
    {
		ffGameManager.doAutoTrashOnGM();
    }
    /// <summary>
    /// doTimeStopPuM is called when the time stop is activated from the power up. This will stop the time
    /// </summary>
    public void doTimeStopPuM()
    {
		ffGameManager.dotimeStopOnGM();
    }
    /// <summary>
    /// doTimeIncreasePuM is called when the time increase is activated from the power up. This will increase the time
    /// </summary>
    public void doTimeIncreasePuM()
    {
		ffGameManager.dotimeIncreaseOnGM();
    }

    /// <summary>
    /// shows the coins after a power up is bought
    /// </summary>
    public void showCoinsPuM()
    {
        ffGameManager.showCoinsGm();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
