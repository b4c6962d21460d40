/*
 * Drives the main menu. Start reads the "Reset" preference to show either a lone Play button or
 * the Continue and New buttons. Most click handlers play the click sound, hide ManuPanel and show
 * one popup, and some forward to AddsManager. The popups in PrivacyPolicy, _MoreGames, facebook
 * and popupExit reach back through the static mainManuBtnInstance to restore ManuPanel and play
 * the click, so Start must run before any of their buttons are pressed.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour
{
    public GameObject popupMoreGame;
    public GameObject popupPrivcyPolicy;
    public GameObject popupFacebook;
    public GameObject popupFreeCash;
    public GameObject popupExit;
    public GameObject removsAds;
    public GameObject loading;
    public GameObject ManuPanel;
    public GameObject playbtn;
    public GameObject continuebtn;
    public GameObject newplaybtn;
    public GameObject removeprogress;
    public AudioClip Click;
    public AudioSource clickenabler;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static MainMenuButton mainManuBtnInstance;

    void Start()
    {
        clickenabler = GetComponent<AudioSource>();
        mainManuBtnInstance = FindObjectOfType<MainMenuButton>();
        // Seeding the key to 0 on first launch makes the next check show only the Play button.
        if (!PlayerPrefs.HasKey("Reset"))
        {
            PlayerPrefs.SetInt("Reset", 0);
        }
        // Any nonzero value, such as the 1 written by OnClickPlay, shows Continue and New in place
        // of Play.
        if (PlayerPrefs.GetInt("Reset") == 0)
        {
            playbtn.SetActive(true);
        }
        else
        {
            playbtn.SetActive(false);
            // In this branch Continue and New are switched on. In the other branch they are left
            // in whatever state the scene gives them.
            continuebtn.SetActive(true);
            newplaybtn.SetActive(true);
        }
    }

    public void OnClickExit()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupExit.SetActive(true);

        // The exit popup is shown before the manager is called, and the null check lets the popup
        // work without a manager.
        if (AddsManager.Instance != null)
        {
            AddsManager.Instance.Exit();
        }
    }

    public void OnClickRateus() 
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        // The menu is hidden even when no RateUS_Popup instance exists to show.
        if(RateUS_Popup.instance != null){
            RateUS_Popup.instance.popUp.SetActive(true);
        }
    }

    public void OnClickMoreGames()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupMoreGame.SetActive(true);
        if (AddsManager.Instance != null)
        {
            AddsManager.Instance.MoreGames();
        }
    }

    public void OnClickremoveAds()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        removsAds.SetActive(true);
    }
    public void OnClickNoremoveAds()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(true);
        removsAds.SetActive(false);
    }
    public void OnClickPrivcyPolicy()
    { 
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupPrivcyPolicy.SetActive(true);
    }
    public void OnclickFacebook()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupFacebook.SetActive(true);
    }
    public void OnClickbtnFreeCash()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupFreeCash.SetActive(true);
    }

    public void OnClickBuyInApp(string IAsku)
    {
        // The menu is restored and the remove-ads popup is closed right after the purchase call,
        // without waiting for its result.
        AddsManager.Instance.InappPurchase(IAsku);
        ManuPanel.SetActive(true);
        removsAds.SetActive(false);
    }

    public void OnClickPlay(int levelNumber)
    {
        clickenabler.PlayOneShot(Click);
        // Setting "Reset" to 1 is what makes later launches show Continue and New.
        PlayerPrefs.SetInt("Reset", 1);
        PrefsManager.setCurrentLevel(levelNumber);
        // The level is stored before loading, so Gameplay can read it when the scene starts.
        loading.GetComponent<Loading>().LoadLevel("Gameplay",0.8f);
    }
    public void DirectGo()
    {
        // Loads the scene at once, skipping the Loading component and the level setup done by
        // OnClickPlay.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Gameplay");
    }

    public void ResrtAllLevels()
    {
        clickenabler.PlayOneShot(Click);
        removeprogress.SetActive(true);
        ManuPanel.SetActive(false);
    }

    public void NoResrtAllLevels()
    {
        clickenabler.PlayOneShot(Click);
        removeprogress.SetActive(false);
        ManuPanel.SetActive(true);
    }

    /// <summary>
    /// Deleting "HutObjectives" makes Gameplay start as a first run and zero every stage key;
    /// "Reset" and the other stored preferences stay.
    /// </summary>
    public void NewGameOnClickPlay(int levelNumber)
    {
        clickenabler.PlayOneShot(Click);
        PlayerPrefs.DeleteKey("HutObjectives");
        PrefsManager.setCurrentLevel(levelNumber);
        loading.GetComponent<Loading>().LoadLevel("Gameplay",0.8f);
    }

    void Update()
    {
        Debug.Log(Time.timeScale);
        // This runs every frame, so timeScale stays at 1 for as long as this object is active.
        Time.timeScale = 1;
    }
}
