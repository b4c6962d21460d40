using UnityEngine;

/// <summary>
/// Holds the rate-us popup that the main menu opens through instance.
/// </summary>
public class RateUS_Popup : MonoBehaviour
{
    public static RateUS_Popup instance;
    public GameObject popUp;

    void Awake()
    {
        instance = this;
    }
}
