/*
 * Blinks this object's Image in an endless loop: onEyes hides it for 3 seconds and offEyes shows
 * it for 1.5, each timed by a LeanTween scale of dumy whose completion calls the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class EyesMovement : MonoBehaviour
{

    public GameObject dumy;
    private void Start()
    {
        onEyes();  
    }

    public void offEyes()
    {
        this.transform.GetComponent<Image>().enabled = true;
        LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 1.5f).setOnComplete( onEyes );
   
    }

    public void onEyes()
    {
        this.transform.GetComponent<Image>().enabled = false; 
        LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 3f).setOnComplete(offEyes); 
    }

    // Update is called once per frame
    void Update()
    {

    }
}
