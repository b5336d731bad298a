using UnityEngine;

public class PouringImages : MonoBehaviour
{

    /// <summary>
    /// ColdDrink alternates images[0] and images[1], so at least two sprites are needed.
    /// </summary>
    public Sprite[] images;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
