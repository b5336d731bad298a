using UnityEngine;

public class TestingRigidbodyCS : MonoBehaviour
{

    GameObject ball1;

    // Use this for initialization
    void Start()
    {

        // Needs an object named Sphere1 in the scene, or both tweens get no target.
        ball1 = GameObject.Find("Sphere1");
        LeanTween.rotateAround(ball1, Vector3.forward, -90, 1f);
        // Starts after the one-second quarter turn; a repeat count of -1 loops the move forever.
        LeanTween.move(ball1, new Vector3(2, 0, 7), 1f).setDelay(1.0f).setRepeat(-1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
