/*
 * In Start, loads the AllData and AllDataFF text assets from Resources and parses each with
 * LitJson into static fields, so other scripts can read the order data without a reference to this
 * object.
 */
using UnityEngine;
using LitJson;

public class JsonDataHandler : MonoBehaviour {

    public static string readerJsonData;
    public static string readerJsonDataFF;
    public static JsonData orderData;
    public static JsonData orderDataFF;
    // Use this for initialization
    void Start()
    {
        // The static fields stay null until this Start runs. If an asset is missing,
        // Resources.Load returns null and reading .text fails.
        TextAsset textAssetData;

        textAssetData = (TextAsset)Resources.Load("AllData", typeof(TextAsset));

        readerJsonData = textAssetData.text;

        orderData = JsonMapper.ToObject(readerJsonData);

        TextAsset textAssetDataFF;

        textAssetDataFF = (TextAsset)Resources.Load("AllDataFF", typeof(TextAsset));

        readerJsonDataFF = textAssetDataFF.text;

        orderDataFF = JsonMapper.ToObject(readerJsonDataFF);
    }
    void Awake()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
