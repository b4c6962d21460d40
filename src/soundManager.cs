using UnityEngine;

/// <summary>
/// Day and night ambience and the sea's material. GameStateManager reaches it through SoundInstance.
/// </summary>
public class soundManager : MonoBehaviour
{
    public static soundManager SoundInstance;
    public GameObject DaySound;
    public GameObject NightSound;
    public GameObject Sea;
    public Material NighMaterial;
    public Material dayMaterial;

    void Awake()
    {
        SoundInstance = this;
    }

    /// <summary>
    /// Night sound and the night sea only while the fire is done and the fence is not; otherwise
    /// sound and sea stay as they are.
    /// </summary>
    public void Start()
    {
        if (PlayerPrefs.GetInt("FireObjectives") == 1 && PlayerPrefs.GetInt("BoundryObjectives") == 0)
        {
            NightSound.SetActive(true);
            DaySound.SetActive(false);
            Sea.GetComponent<MeshRenderer>().material = NighMaterial;
        }
    }
}
