using UnityEngine;

/// <summary>
/// Shows and hides textForAnim, for example when called from animation events.
/// </summary>
public class TextAnimationScript : MonoBehaviour
{
    public GameObject textForAnim;
    // Use this for initialization
	void Start ()
    {
	
	}

    public void hideText()
    {
        textForAnim.SetActive(false);
    }

    public void showText()
    {
        textForAnim.SetActive(true);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
}
