using UnityEngine;

/// <summary>
/// Per slot data: the wanted item's name, matched against delivered items, and its sprite.
/// </summary>
public class OrderSpecifications : MonoBehaviour
{
    public string orderItemName;
    public Sprite orderImage;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
