using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One customer order slot of the fast-food kitchen: shows the customer and the wanted burger,
/// hot dog, drink, fries and cake, runs its own countdown, ticks off served parts and reports the
/// result to OrderManagerFF when the close animation finishes.
/// </summary>
public class OrderFF : MonoBehaviour
{
    public OrderManagerFF orderManagerFF;
    public int customerNumber;
    public int reward;
    public int timeOfOrder;
    /// <summary>
    /// Item codes the burger plate must hold, e.g. "B-D", "P-1", "B-U"; emptied when served.
    /// </summary>
    public List<string> burgerDataInfo = new List<string>();
    public List<string> hotDogDataInfo = new List<string>();
    /// <summary>
    /// Wanted drink and fries codes; "" means none wanted, or already served.
    /// </summary>
    public string coldDrink = "";
    public string fries = "";
    public bool isCakeActive;
    public bool isTimeOut;
    public bool isOrderRunning;
    public bool itemRecieved;
    /// <summary>
    /// Result sent to OrderManagerFF: [0] starting seconds, [1] seconds left, [2] coins to pay.
    /// </summary>
    public int[] requiredInfoTosendBackForCalculation;
    public AudioClip orderAppearSound;
    public AudioClip orderDisappearSound;
    public AudioSource orderAppearSource;
    public bool isSoundOn;
    public Coroutine[] orderCoroutines = new Coroutine[1];

    bool isCakeWanted;
    bool isPartServed;

	void Start ()
    {

	}

    /// <summary>
    /// Fills the order from one element of AllDataFF's "Orders List". The slot is activated by
    /// OrderManagerFF just before, so everything is set here rather than in Start.
    /// </summary>
    public void assignOrder(LitJson.JsonData orderArray, int charaterNumber)
    {
        int soundCheker = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundCheker == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        isTimeOut = false;
        itemRecieved = false;
        isOrderRunning = true;
        requiredInfoTosendBackForCalculation = new int[3];

        // The customer picture is the Resources sprite named after the character number, "0" to
        // "4".
        transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(charaterNumber.ToString());
        transform.GetComponent<Image>().SetNativeSize();

        burgerDataInfo = new List<string>();
        for (int i = 0; i < orderArray["Burger"].Count; i++)
        {
            burgerDataInfo.Add((string)orderArray["Burger"][i]);
        }
        hotDogDataInfo = new List<string>();
        for (int i = 0; i < orderArray["Hot Dog"].Count; i++)
        {
            hotDogDataInfo.Add((string)orderArray["Hot Dog"][i]);
        }
        coldDrink = (string)orderArray["Cold Drink"];
        fries = (string)orderArray["Fries"];
        isCakeActive = (bool)orderArray["Cake"];
        isCakeWanted = isCakeActive;
        timeOfOrder = (int)orderArray["Timer"];
        reward = (int)orderArray["Reward"];

        // Upgraded ingredients and plates earn more; the bonus is worked out by LockManager from
        // the saved upgrade levels.
        reward += LockManager.Instance.rewardBonus(burgerDataInfo.Count > 0, hotDogDataInfo.Count > 0, coldDrink != "", fries != "");

        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderAppearSound, 1f);
        }

        Animator orderAnimator = transform.GetComponent<Animator>();
        orderAnimator.SetBool("Close", false);
        orderAnimator.SetBool("Open", true);
    }

    /// <summary>
    /// Called by the "Open" clip's event. Child 0 is the bubble: 0 the timer fill, 1 the cake,
    /// 2 the burger panel, 3 the hot dog panel, 4 the drink, 5 the fries. Each panel's children
    /// show one wanted part each, by the sprite named after its code.
    /// </summary>
    public void showOrder()
    {
        if (!isOrderRunning)
        {
            return;
        }
        Transform bubble = transform.GetChild(0);
        bubble.gameObject.SetActive(true);
        bubble.GetChild(0).GetComponent<Image>().fillAmount = 1f;
        bubble.GetChild(1).gameObject.SetActive(isCakeActive);

        showParts(bubble.GetChild(2), burgerDataInfo);
        showParts(bubble.GetChild(3), hotDogDataInfo);

        bubble.GetChild(4).gameObject.SetActive(coldDrink != "");
        if (coldDrink != "")
        {
            bubble.GetChild(4).GetComponent<Image>().sprite = Resources.Load<Sprite>(coldDrink);
        }
        bubble.GetChild(5).gameObject.SetActive(fries != "");
        if (fries != "")
        {
            bubble.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>(fries);
        }

        // The countdown starts only when the order is shown, as for the steak house.
        orderCoroutines[0] = StartCoroutine(runTimerOfOrder(timeOfOrder));
    }

    void showParts(Transform panel, List<string> parts)
    {
        panel.gameObject.SetActive(parts.Count > 0);
        for (int i = 0; i < panel.childCount; i++)
        {
            if (i < parts.Count)
            {
                panel.GetChild(i).gameObject.SetActive(true);
                panel.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(parts[i]);
            }
            else
            {
                panel.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void burgerRecievedRemoveit()
    {
        burgerDataInfo.Clear();
        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        itemRecieved = true;
        checkIfOrderCompleted();
    }

    public void hotDogRecievedRemoveIt()
    {
        hotDogDataInfo.Clear();
        transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
        itemRecieved = true;
        checkIfOrderCompleted();
    }

    public void drinkRecievedRemoveIt()
    {
        coldDrink = "";
        transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
        itemRecieved = true;
        checkIfOrderCompleted();
    }

    public void friesRecievedRemoveIt()
    {
        fries = "";
        transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
        itemRecieved = true;
        checkIfOrderCompleted();
    }

    /// <summary>
    /// When nothing is left to serve (the cake is cleared by CakeController) the customer leaves
    /// paid in full.
    /// </summary>
    public void checkIfOrderCompleted()
    {
        if (!isOrderRunning)
        {
            return;
        }
        if (burgerDataInfo.Count == 0 && hotDogDataInfo.Count == 0 && coldDrink == "" && fries == "" && !isCakeActive)
        {
            isTimeOut = false;
            closeOrder();
        }
    }

    /// <summary>
    /// Ends the order because its own time or the level's time is up. OrderManagerFF calls it on
    /// every slot, so an idle or already closing slot ignores it.
    /// </summary>
    public void terminateOrder()
    {
        if (!isOrderRunning)
        {
            return;
        }
        isTimeOut = true;
        closeOrder();
    }

    void closeOrder()
    {
        isOrderRunning = false;
        isPartServed = itemRecieved || (isCakeWanted && !isCakeActive);
        requiredInfoTosendBackForCalculation[2] = reward;
        if (orderCoroutines[0] != null)
        {
            StopCoroutine(orderCoroutines[0]);
            orderCoroutines[0] = null;
        }

        // Nothing more can be served to a leaving customer.
        burgerDataInfo.Clear();
        hotDogDataInfo.Clear();
        coldDrink = "";
        fries = "";
        isCakeActive = false;
        transform.GetChild(0).gameObject.SetActive(false);

        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderDisappearSound, 1f);
        }

        Animator orderAnimator = transform.GetComponent<Animator>();
        orderAnimator.SetBool("Open", false);
        orderAnimator.SetBool("Close", true);
    }

    /// <summary>
    /// Called by the "Close" clip's event. The customer leaves the slot, then the result goes up:
    /// in time pays the full reward; late pays half (25 gives 12) when a part was served, else 0.
    /// The slot index is this object's tag.
    /// </summary>
    public void orderHasBeenTerminated()
    {
        gameObject.SetActive(false);
        if (!isTimeOut)
        {
            orderManagerFF.orderTerMinatedOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
        }
        else
        {
            if (isPartServed)
            {
                requiredInfoTosendBackForCalculation[2] = reward / 2;
            }
            else
            {
                requiredInfoTosendBackForCalculation[2] = 0;
            }
            orderManagerFF.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
        }
    }

    /// <summary>
    /// Counts down once per second, updating the fill bar and the seconds left, and ends the
    /// order on reaching zero.
    /// </summary>
    IEnumerator runTimerOfOrder(int time)
    {
        requiredInfoTosendBackForCalculation[0] = time;
        requiredInfoTosendBackForCalculation[1] = time;
        float timeForCalculation = time;
        while (true)
        {
            if (timeForCalculation > 0)
            {
                transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = time / timeForCalculation;
            }
            if (time <= 0)
            {
                orderCoroutines[0] = null;
                terminateOrder();
                break;
            }
            yield return new WaitForSeconds(1f);
            time--;
            requiredInfoTosendBackForCalculation[1] = time;
        }
    }

	void Update ()
    {

	}
}
