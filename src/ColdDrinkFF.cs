/*
 * Animates a drink dispenser filling one glass and tells ColdDrinkManagerFF when the glass is
 * full. Each fill resets the fill image on child 1 and blocks dragging of the target glass. It
 * then runs a coroutine that raises the fill once per second and a LeanTween-timed loop that swaps
 * the pouring sprite on child 0. The coroutine sets isGlassFilled, which ends the sprite loop and
 * hides the pour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColdDrinkFF : MonoBehaviour
{
    public ColdDrinkManagerFF coldDrinkManagerFF;
    public GameObject dumy;
    public GameObject glassToBeFilled;

    public bool isGlassFilled;
    public AudioClip drinkFillSound;
    public AudioSource drinkFillSource;
    public bool isSoundOn;
    // Start is called before the first frame update
    void Start()
    {
        // Sound counts as on when the preference was never saved.
        int source = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (source == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
        fillingColdDrink();
    }
    public void fillOtherGlass()
    {
        fillingColdDrink();
    }
    public void fillingColdDrink()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        if (isSoundOn)
        {
            drinkFillSource.PlayOneShot(drinkFillSound, 1f);
        }
        isGlassFilled = false;
        transform.GetChild(1).GetComponent<Image>().fillAmount = 0;
        glassToBeFilled.GetComponent<ItemDragFF>().isMoveable = false;
        StartCoroutine(startFilling(Constants.glassFillingTime));
        startPouring1();
    }
    public void startPouring1()
    {
        transform.GetChild(0).GetComponent<Image>().sprite = transform.GetChild(0).
            GetComponent<PouringImages>().images[0];
        // The scale tween to the same size acts only as a 0.1 s timer, so the two methods swap
        // sprites every 0.1 s until isGlassFilled is set.
        LeanTween.scale(dumy, new Vector3(1, 1, 1), 0.1f).setOnComplete(startPouring2);
    }
    public void startPouring2()
    {
        if (isGlassFilled)
        {
            stopPouring();
        }
        else
        {
            transform.GetChild(0).GetComponent<Image>().sprite = transform.GetChild(0).
            GetComponent<PouringImages>().images[1];
            LeanTween.scale(dumy, new Vector3(1, 1, 1), 0.1f).setOnComplete(startPouring1);
        }
    }
    public void stopPouring()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
    IEnumerator startFilling(float time)
    {
        float ratioTofillGlass = 0;
        // The fill rises by 1/time each second. With time 3 the fill shows 0, 1/3 and 2/3, and
        // then 1 once time has counted down to 0. At that point the glass is marked full and the
        // manager is told.
        float fillStep = 1 / time;
        while (true)
        {
            transform.GetChild(1).GetComponent<Image>().fillAmount = ratioTofillGlass;
            ratioTofillGlass = ratioTofillGlass + fillStep;
            if (time == 0)
            {
                isGlassFilled = true;
                coldDrinkManagerFF.glassHasBeenFilled(gameObject);
                break;
            }
            time = time - 1;
            yield return new WaitForSeconds(1);
        }

    }
   
    // Update is called once per frame
    void Update()
    {
        
    }
}
