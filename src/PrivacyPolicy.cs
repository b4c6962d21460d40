/*
 * Controls a privacy policy popup. On enable it can show a random description. Yes opens the
 * policy page picked by AddsManager's current account and then returns to the menu, and No returns
 * to the menu directly. Both buttons use the click sound and ManuPanel from
 * MainMenuButton.mainManuBtnInstance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PrivacyPolicy : MonoBehaviour
{
    [Separator("Random Description")]
    [SerializeField]
    private string[] descritions;
    [Separator("Allow Random Description")]
    [SerializeField]
    private bool showRandomDescriptions;

    [SerializeField]
    private Text descriptionText;

    private void OnEnable()
    {
        if (showRandomDescriptions)
        {
            // Range with int arguments excludes the maximum, so three entries give an index of 0,
            // 1 or 2. An empty array gives index 0 and throws.
            descriptionText.text = descritions[UnityEngine.Random.Range(0, descritions.Length)];
        }
    }

    public void btnYes()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        if (AddsManager.Instance != null)
        {
            // An account matching none of the four values opens no page but still closes the popup
            // below.
            if (AddsManager.Instance.currentAccount == AddsManager.Account.VelvoRix)
            {
                UnityEngine.Application.OpenURL("https://www.facebook.com/notes/blue-harbor/privacy-policy/100000000000001");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.CalnoNix)
            {
                UnityEngine.Application.OpenURL("https://www.facebook.com/notes/green-valley/privacy-policy/100000000000002/");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.Telvedex)
            {
                UnityEngine.Application.OpenURL("https://www.facebook.com/notes/red-summit/privacy-policy/100000000000003/");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.dalvorix)
            {
                UnityEngine.Application.OpenURL("https://www.facebook.com/notes/gray-pebble/privacy-policy/100000000000004/");
            }

            // Closing sits inside the null check, so without an AddsManager pressing Yes only
            // plays the click and the popup stays open.
            MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    public void btnNo()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        gameObject.SetActive(false);
    }
}
