/*
 * Shows an upgrade popup when the stored "Version" preference differs from the running build. The
 * object persists across scene loads until it is cancelled.
 */
using UnityEngine;

public class UpDateGame : MonoBehaviour
{
    public GameObject upgradePopUp;
    private bool restrictUpdate;

    private bool isUpdateRequire
    {
        get
        {
            // Defaulting to Application.version makes a missing key count as up to date. For
            // example, a stored "1.2" against a build of "1.3" returns true.
            if (PlayerPrefs.GetString("Version", Application.version) != Application.version &&
                PlayerPrefs.GetString("Version", Application.version) != string.Empty)
            {
                return true;
            }
            return false;
        }
    }

    void Start()
    {
        // Kept alive across scene loads, so the popup stays reachable after the menu scene
        // changes.
        DontDestroyOnLoad(gameObject);   
        if (isUpdateRequire)
        {
            upgradePopUp.SetActive(true);
        }
    }
   
    public void btnUpdate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void btnCancel()
    {
        // Nothing shown here sets restrictUpdate, so it stays false and Cancel always closes.
        if (!restrictUpdate)
        {
            upgradePopUp.SetActive(false);
            // Destroying the object ends its DontDestroyOnLoad lifetime.
            Destroy(gameObject);
        }
    }
}
