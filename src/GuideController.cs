using UnityEngine;

/// <summary>
/// The first-level hint that LevelManagerFF shows as guide; FriesFF hides it through Instance
/// once the fryer has been tapped.
/// </summary>
public class GuideController : MonoBehaviour
{
    public static GuideController Instance;

    // Awake runs when the guide first comes alive, which is when LevelManagerFF shows it.
    void Awake()
    {
        Instance = this;
    }
}
