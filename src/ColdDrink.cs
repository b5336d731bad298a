/*
 * Runs one drink dispenser. fillingColdDrink locks the glass, shows the stream and starts two
 * things at once: a coroutine that raises the drink level in one-second steps, and a loop that
 * flips the stream between two sprites. When the coroutine finishes it sets isGlassFilled and
 * notifies coldDrinkManager. The sprite loop checks that flag on its next turn and hides the
 * stream.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ColdDrink : MonoBehaviour
{
    public ColdDrinkManager coldDrinkManager;
    public GameObject dumy;
    //glass which is place on cold Drink machine
    public GameObject glassToBeFilled;
    public bool isGlassFilled;

    public AudioClip drinkFillSound;
    public AudioSource drinkFillSource;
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

    //call after another glass is placed 
    public void fillOtherGlass()
    {
        fillingColdDrink();
    }
    //filling function
    public void fillingColdDrink()
    {
        transform.GetChild(0).gameObject.SetActive(true);

        if (isSoundOn)
        {
            drinkFillSource.PlayOneShot(drinkFillSound);
        }

        isGlassFilled = false;
        // Child 1 is the drink level image, and resetting it to empty lets the same machine fill
        // another glass.
        transform.GetChild(1).GetComponent<Image>().fillAmount = 0.0f;
        // stop dragging of bigger glass after placing 
        glassToBeFilled.GetComponent<ItemDrag>().isMoveable = false;

        StartCoroutine(startFilling(Constants.glassFillingTime));

        startPouring1();
    }
    // this function will excute when faucet's filling animation
    public void startPouring1()
    {
        transform.GetChild(0).GetComponent<Image>().sprite = transform.GetComponent<PouringImages>().images[0];
        // Scaling dumy to unit size is used only for its completion callback, a 0.1 second timer,
        // so startPouring1 and startPouring2 swap stream frames every 0.1 seconds.
        LeanTween.scale(dumy, new Vector3(1f, 1.0f, 1.0f), 0.1f).setOnComplete(startPouring2);
    }

    public void startPouring2()
    {

        if (isGlassFilled)
        {
            stopPouring();
        }
        else
        {
            transform.GetChild(0).GetComponent<Image>().sprite = transform.GetComponent<PouringImages>().images[1];
            LeanTween.scale(dumy, new Vector3(1f, 1.0f, 1.0f), 0.1f).setOnComplete(startPouring1);
        }
    }

    public void stopPouring()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
    IEnumerator startFilling(float time)
    {
        float ratioTofillGlass = 0.0f;
        // With the default time of 7, each step adds 1/7. The fill goes 0, 1/7 … 6/7 across seven
        // one-second waits, and the eighth pass sets about 1.0 when time reaches 0, so a glass
        // takes about seven seconds.
        float fillStep = 1.0f / time;
        while (true)
        {
            transform.GetChild(1).GetComponent<Image>().fillAmount = ratioTofillGlass;
            ratioTofillGlass += fillStep;
            if (time == 0)
            {
                isGlassFilled = true;
                coldDrinkManager.glassHasBeenFilled(this.gameObject);
                break;
            }
            time--;
            yield return new WaitForSeconds(1);
        }
    }

    void Update()
    {

    }

}
