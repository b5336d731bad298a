using UnityEngine;
using LitJson;

public class PlateSpecifications : MonoBehaviour
{
    /// <summary>
    /// Stored as text. Nothing shown reads it.
    /// </summary>
    public string OrderNumber;

    void Start()
    {
    
    }
    // Update is called once per frame
    void Update()
    {
    
    }
}
