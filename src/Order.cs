/*
 * Drives one customer order panel: assignOrder reads an order from JSON and opens the panel,
 * showOrder fills the item slots and starts a one-second countdown, and terminateOrder closes the
 * panel when the order is served or the countdown reaches zero. The array
 * requiredInfoTosendBackForCalculation is shared state filled along the way with the starting
 * time, the remaining time and the reward. orderHasBeenTerminated hands that array to OrderManager
 * and lowers the reward on timeout. removeItemFromList hides slots as matching items arrive. Calls
 * go assignOrder, then showOrder, then terminateOrder, because terminateOrder stops the coroutine
 * that showOrder starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Order : MonoBehaviour
{
    public OrderManager orderManager;
    public int customerNumber;
    public int orderLength;
    public int reward;
    /// <summary>
    /// Starting length of the countdown in seconds, taken from the order's "Timer" value and
    /// decremented once per second by runTimerOfOrder.
    /// </summary>
    public int timeOfOrder;
    public bool isPlateOrder;
    /// <summary>
    /// Grows by 20 per item in assignOrder, so a three-item order gives 60.
    /// </summary>
    public int totalAmount;
    public string[] plateDataInfo;
    public string[] espetadaDataInfo;
    public bool isTimeOut;
    public Sprite character;
    /// <summary>
    /// Index 0 holds the starting time, index 1 the seconds left and index 2 the reward to pay out,
    /// which is full, half or zero depending on how the order ended.
    /// </summary>
    public int[] requiredInfoTosendBackForCalculation;
    public AudioClip orderAppearSound;
    public AudioClip orderDisappearSound;
    public AudioClip[] maleVoiceOversHappy;
    public AudioClip[] maleVoiceOversAngry;
    public AudioClip[] maleVoiceOversWait;
    public AudioClip[] femaleVoiceOversHappy;
    public AudioClip[] femaleVoiceOversAngry;
    public AudioClip[] femaleVoiceOversWait;
    public AudioSource orderAppearSource;
    public bool isSoundOn;
    /// <summary>
    /// Set by removeItemFromList; on timeout it decides between half reward and none.
    /// </summary>
    public bool itemRecievedByPlate;
    /// <summary>
    /// Slot 0 holds the running countdown so terminateOrder can stop it.
    /// </summary>
    public Coroutine[] orderCoroutines;


	// Use this for initialization
	void Start ()
    {

        // Allocated once here and reused for every order, so values from a previous order stay
        // until overwritten.
        requiredInfoTosendBackForCalculation = new int[3];


        // A missing preference defaults to 1, so sound starts on.
        int soundCheker = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundCheker == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        // Only one coroutine is tracked, so starting a second countdown replaces the handle of the
        // first.
        orderCoroutines = new Coroutine[1];
        
	}
    

    /// <summary>
    /// Resets the per-order flags, loads the customer sprite named by the character number from
    /// Resources, and copies timer, reward and item names out of the JSON before playing the open
    /// animation. The JSON must have "Order Type", "Timer", "Reward" and "Order Array" keys, and
    /// each array entry needs an "Image name".
    /// </summary>
    public void assignOrder(LitJson.JsonData orderArray , int charaterNumber)
    {
        itemRecievedByPlate = false;
        totalAmount = 0;
        isTimeOut = false;

        transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(charaterNumber.ToString());
        transform.GetComponent<Image>().SetNativeSize();

        string orderType = (string)orderArray["Order Type"];

        timeOfOrder = (int)orderArray["Timer"];
        reward = (int)orderArray["Reward"];
        orderLength = orderArray["Order Array"].Count;
        // Type "3-0" fills plateDataInfo; any other type fills espetadaDataInfo, and the unused
        // array keeps whatever it held before.
        if (orderType == "3-0")
        {
            isPlateOrder = true;
            plateDataInfo = new string[orderLength];

            for (int i = 0; i < orderLength; i++)
            {
                plateDataInfo[i] = (string)orderArray["Order Array"][i]["Image name"];

                totalAmount += 20;
            }
        }
        else
        {
            isPlateOrder = false;
            espetadaDataInfo = new string[orderLength];

            for (int i = 0; i < orderLength; i++)
            {
                espetadaDataInfo[i] = (string)orderArray["Order Array"][i]["Image name"];

                totalAmount += 20;
            }
            
        }

        Animator orderAnimator = transform.GetComponent<Animator>();

        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderAppearSound, 1f);
        }


        // Open and Close are set as a pair so the animator never sees both true.
        orderAnimator.SetBool("Open", true);
        orderAnimator.SetBool("Close", false);

        

    }
    public void showOrder()
    {
        // Child 0 is the timer display, child 1 holds the four plate slots and child 2 the
        // espetada container with five slots.
        transform.GetChild(0).gameObject.SetActive(true);

        if (isPlateOrder)
        {
            for(int i = 0; i < orderLength;i++ )
            {

                transform.GetChild(1).gameObject.SetActive(true);

               // Each item name maps to one fixed slot, so two items that share a slot overwrite
               // each other and a name matching no pair shows nothing.
               if(plateDataInfo[i] == "0-0" || plateDataInfo[i] == "0-1")
                {
                    transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(0).GetComponent<OrderSpecifications>().orderImage;
                }

                if (plateDataInfo[i] == "1-2" || plateDataInfo[i] == "1-1")
                {
                    transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(1).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(1).GetComponent<OrderSpecifications>().orderImage;

                }

                if (plateDataInfo[i] == "1-3" || plateDataInfo[i] == "1-0")
                {
                    transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(2).GetComponent<OrderSpecifications>().orderImage;
                }


                if (plateDataInfo[i] == "5-0" || plateDataInfo[i] == "5-1")
                {
                    transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(3).GetComponent<Image>().enabled = true;
                    transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderItemName = plateDataInfo[i];
                    transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(plateDataInfo[i]);
                    transform.GetChild(1).GetChild(3).GetComponent<Image>().sprite = transform.GetChild(1).GetChild(3).GetComponent<OrderSpecifications>().orderImage;
                }
                
                

                

            }
            
        }
        else
        {
            // Espetada items map to slots 0 to 4 of child 2. Every match except "5-0" and "5-1"
            // also enables the container's own Image.
            for(int i = 0; i < orderLength;i++)
            {
                transform.GetChild(2).gameObject.SetActive(true);

                if (espetadaDataInfo[i] == "2-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(0).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(0).GetComponent<OrderSpecifications>().orderImage;
                }

                if (espetadaDataInfo[i] == "1-2" || espetadaDataInfo[i] == "1-1")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(1).GetComponent<Image>().enabled = true;

                    transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(1).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(1).GetComponent<OrderSpecifications>().orderImage;
                }

                if (espetadaDataInfo[i] == "1-3" || espetadaDataInfo[i] == "1-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(2).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(2).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(2).GetComponent<OrderSpecifications>().orderImage;
                }

                if (espetadaDataInfo[i] == "4-0")
                {
                    transform.GetChild(2).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(3).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(3).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(3).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(3).GetComponent<OrderSpecifications>().orderImage;
                }

                if (espetadaDataInfo[i] == "5-0" || espetadaDataInfo[i] == "5-1")
                {
                    transform.GetChild(2).GetChild(4).gameObject.SetActive(true);
                    transform.GetChild(2).GetChild(4).GetComponent<Image>().enabled = true;
                    transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderItemName = espetadaDataInfo[i];
                    transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderImage = Resources.Load<Sprite>(espetadaDataInfo[i]);
                    transform.GetChild(2).GetChild(4).GetComponent<Image>().sprite = transform.GetChild(2).GetChild(4).GetComponent<OrderSpecifications>().orderImage;
                }


            }
        }


        // The countdown starts only here, not in assignOrder, so the timer runs only once the
        // items are on screen.
        orderCoroutines[0] = StartCoroutine(runTimerOfOrder(timeOfOrder));
    }

    public void terminateOrder()
    {
        // The full reward is stored first; orderHasBeenTerminated later overwrites it for
        // timed-out orders.
        requiredInfoTosendBackForCalculation[2] = reward;
        // Stops the countdown held from showOrder. When the countdown itself calls this at zero,
        // it breaks right after, so no further ticks run.
        StopCoroutine(orderCoroutines[0]);
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);

        // Clearing the slots here means the next showOrder starts from hidden, empty slots.
        doChangesAfterOrderTerminate();
        Animator orderAnimator = transform.GetComponent<Animator>();

        if (isSoundOn)
        {
            orderAppearSource.PlayOneShot(orderDisappearSound, 1f);
        }



        // isTimeOut is true only when runTimerOfOrder reached zero; a served order plays a happy
        // voice and an expired one an angry voice.
        if (!isTimeOut)
        {
            runHappyVoiceOvers();
        }
        else
        {
            runAngryVoiceOvers();
        }
        orderAnimator.SetBool("Open",false);
        orderAnimator.SetBool("Close",true);
    }

    /// <summary>
    /// Reports the finished order to OrderManager using the GameObject tag as the order number, so
    /// the tag must parse as an integer or int.Parse throws.
    /// </summary>
    public void orderHasBeenTerminated()
    {
        if(!isTimeOut)
        {
            orderManager.orderHasBeenTerMinatedOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
            
        }
        else
        {
            // A timed-out order still pays half if any item was placed, using integer division, so
            // a reward of 51 pays 25.
            if(itemRecievedByPlate)
            {
                requiredInfoTosendBackForCalculation[2] = reward/2;
                orderManager.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
            }
            else
            {
                requiredInfoTosendBackForCalculation[2] = 0;
                orderManager.orderHasBeenTerMinatedDueToTimeOutOM(int.Parse(transform.tag), requiredInfoTosendBackForCalculation);
            }

            
        }
    }

    public void doChangesAfterOrderTerminate()
    {
        // Plate slots are reset by the first loop and espetada slots by the second, so the
        // hierarchy needs at least four and five children under them.
        transform.GetChild(2).GetComponent<Image>().enabled = false;
        for(int i = 0; i < 4;i++)
        {
            transform.GetChild(1).GetChild(i).GetComponent<Image>().sprite = null;
            transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = "";
            transform.GetChild(1).GetChild(i).gameObject.SetActive(false);

        }

        for(int i = 0; i < 5;i ++)
        {
            transform.GetChild(2).GetChild(i).GetComponent<Image>().sprite = null;
            transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = "";
            transform.GetChild(2).GetChild(i).gameObject.SetActive(false);
        }

        // Both item arrays are emptied, so showOrder must not run again before a new assignOrder.
        plateDataInfo = new string[0];
        espetadaDataInfo = new string[0];
    }

    /// <summary>
    /// Clears only the first slot whose stored name matches, hiding its Image but leaving the slot
    /// object active. A duplicate item therefore clears one slot per call.
    /// </summary>
    public void removeItemFromList(string itemName)
    {
        if(isPlateOrder)
        {
            for(int i = 0; i <transform.GetChild(1).childCount;i ++)
            {
                if(itemName == transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName)
                {
                    transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = "";
                    transform.GetChild(1).GetChild(i).GetComponent<OrderSpecifications>().orderImage = null;
                    transform.GetChild(1).GetChild(i).GetComponent<Image>().enabled = false;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < transform.GetChild(2).childCount; i++)
            {
                if(itemName == transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName)
                {
                    transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderItemName = "";
                    transform.GetChild(2).GetChild(i).GetComponent<OrderSpecifications>().orderImage = null;
                    transform.GetChild(2).GetChild(i).GetComponent<Image>().enabled = false;
                    break;
                }
                
            }
        }

        // Set even when no slot matched the item name.
        itemRecievedByPlate = true;
    }
    public void runWaitVoiceExpression()
    {
        // Customers 2 and 3 use the female clip lists and every other number uses the male lists.
        if(customerNumber == 2 || customerNumber == 3)
        {
            if(isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversWait[0], 1f);
            }
        }
        else
        {
            // Random.Range with int bounds excludes the upper bound, so this picks 0 to 3 and
            // maleVoiceOversWait needs at least four clips.
            int waitNumberForVoiceOver = Random.Range(0, 4);
            
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversWait[waitNumberForVoiceOver], 1f);
            }


        }
    }

    public void runHappyVoiceOvers()
    {
        if (customerNumber == 2 || customerNumber == 3)
        {
            // Picks 0 to 2, so at least three female happy clips are needed; the male branch picks
            // 0 to 9 and needs ten.
            int happyNumberForVoiceOver = Random.Range(0, 3);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversHappy[happyNumberForVoiceOver], 1f);
            }
        }
        else
        {
            int maleHappyNumberForVoiceOver = Random.Range(0, 10);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversHappy[maleHappyNumberForVoiceOver], 1f);
            }
        }
    }
    public void runAngryVoiceOvers()
    {
        if (customerNumber == 2 || customerNumber == 3)
        {
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(femaleVoiceOversAngry[0], 1f);
            }
        }
        else
        {
            // Picks 0 or 1, so maleVoiceOversAngry needs two clips; the female branch always plays
            // the first clip.
            int maleAngryNumberForVoiceOver = Random.Range(0, 2);
            if (isSoundOn)
            {
                orderAppearSource.PlayOneShot(maleVoiceOversAngry[maleAngryNumberForVoiceOver], 1f);
            }
        }
    }

    /// <summary>
    /// Ticks once per second, updating the fill bar and the remaining time, and ends the order
    /// itself when time reaches zero.
    /// </summary>
    IEnumerator runTimerOfOrder(int time)
    {
        requiredInfoTosendBackForCalculation[0] = time;
        requiredInfoTosendBackForCalculation[1] = time;
        float timeForCalculation = time;
      while(true)
        {
          
            // Fraction of time left against the start, so with 30 seconds the bar goes 1, then
            // 29/30, down to 0.
            float timeForFillImage = time / timeForCalculation;
            transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = timeForFillImage;

            // Fires on multiples of ten, including the start and zero, so a 30-second order plays
            // wait voices at 30, 20, 10 and 0.
            if(time % 10 == 0)
            {
                runWaitVoiceExpression();
            }
            

            // Checked after the bar update so the empty bar is drawn before the order closes.
            if (time == 0)
            {
               
                isTimeOut = true;
                
                terminateOrder();
                break;
            }
            

            yield return new WaitForSeconds(1f);
            time--;
            // Index 1 is updated after each decrement, so it always holds the seconds still left.
            requiredInfoTosendBackForCalculation[1] = time;
        }


    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
