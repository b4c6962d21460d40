/*
 * Controls a reward popup that walks through three panels. Each time it is enabled it shows the
 * confirmation panel first. Viewing an ad then switches to the reward panel, showing the reward
 * amount, or to the not-available panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class FreeCash : MonoBehaviour
{
    [SerializeField]
    private int reward;
    [SerializeField]
    private GameObject popupGetReward;
    [SerializeField]
    private GameObject popupRewardNotAvailble;
    [SerializeField]
    private GameObject popupViewAddsConfirmation;
    [SerializeField]
    private Text cash;

    private void OnEnable()
    {
        // OnEnable runs on every reactivation, so a popup closed by btnClosePopup opens again at
        // the confirmation step.
        popupViewAddsConfirmation.SetActive(true);
        popupRewardNotAvailble.SetActive(false);
        popupGetReward.SetActive(false);
    }

    public void btnViewAdd()
    {
        // The short-circuit skips ShowRewardedAd when there is no AddsManager, so a missing
        // manager takes the not-available path.
        if (AddsManager.Instance != null && AddsManager.Instance.ShowRewardedAd("cash", reward))
        {
            cash.text = reward.ToString();
            popupGetReward.SetActive(true);
        }
        else 
        {
            popupRewardNotAvailble.SetActive(true);
        }
        // The confirmation is hidden on both paths, leaving exactly one result panel visible.
        popupViewAddsConfirmation.SetActive(false);
    }
    public void btnClosePopup()
    {
        gameObject.SetActive(false);
    }

}
