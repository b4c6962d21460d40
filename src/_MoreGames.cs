/*
 * Controls a "more games" popup. On enable it can show a random description. Yes opens the store
 * developer page chosen by AddsManager's current account and returns to the menu, and No returns
 * to the menu directly. Both buttons play the click sound held by
 * MainMenuButton.mainManuBtnInstance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _MoreGames : MonoBehaviour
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
            // The upper bound is exclusive, so every entry can be chosen. An empty array throws
            // once this flag is set.
            descriptionText.text = descritions[UnityEngine.Random.Range(0, descritions.Length)];
        }
    }
	
	public void btnYes()
	{
	MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        if (AddsManager.Instance != null)
        {
            // The account values are checked in order. Any other value opens nothing and then
            // falls through to closing.
            if (AddsManager.Instance.currentAccount == AddsManager.Account.VelvoRix)
            {
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Blue+Harbor");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.CalnoNix)
            {
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Green+Valley+Works");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.Telvedex)
            {
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Red+Summit");
            }
            else if (AddsManager.Instance.currentAccount == AddsManager.Account.dalvorix)
            {
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Gray+Pebble");
            }

            // These steps run only when an AddsManager exists, so without one the popup stays open
            // after Yes.
            MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
            gameObject.SetActive(false);
        }
    }
	public void btnNo()
	{
	// No skips the store and only restores the menu.
	MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
	MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
	gameObject.SetActive(false);
	}
}
