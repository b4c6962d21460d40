/*
 * Controls a Facebook popup. On enable it can show a random description. Yes hands off to
 * FacebookClick, which chooses a page by AddsManager's current account and whether the Facebook
 * app is installed. No restores ManuPanel and hides the popup without playing the click sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class facebook : MonoBehaviour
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
            // The maximum is exclusive, so the index runs from 0 to Length minus 1, and an empty
            // array throws.
            descriptionText.text = descritions[UnityEngine.Random.Range(0, descritions.Length)];
        }
    }

    public void btnYes()
    {
        // Yes does not close the popup or restore the menu, so the popup stays visible after the
        // page opens.
        FacebookClick();
    }

    public void btnNo()
    {
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        gameObject.SetActive(false);
    }

   /// <summary>
   /// Opens the page in the native app when its package is installed, else in the browser. Telvedex
   /// has no branch, so nothing opens for it. The checks are separate ifs, but currentAccount holds
   /// one value, so at most one runs.
   /// </summary>
   public void FacebookClick()
    {
        if (AddsManager.Instance != null)
        {
            if (AddsManager.Instance.currentAccount == AddsManager.Account.VelvoRix)
            {
                // The installed check runs separately in each account branch, so each press scans
                // the device's package list once.
                if (checkPackageAppIsPresent("com.facebook.katana"))
                {
                    Application.OpenURL("fb://page/100000000000001");
                }
                else
                {
                    Application.OpenURL("https://www.facebook.com/100000000000001");
                }
            }
            if (AddsManager.Instance.currentAccount == AddsManager.Account.CalnoNix)
            {
                if (checkPackageAppIsPresent("com.facebook.katana"))
                {
                    Application.OpenURL("fb://page/100000000000002");
                }
                else
                {
                    Application.OpenURL("https://www.facebook.com/100000000000002");
                }
            }
            if (AddsManager.Instance.currentAccount == AddsManager.Account.dalvorix)
            {
                if (checkPackageAppIsPresent("com.facebook.katana"))
                {
                    Application.OpenURL("fb://page/100000000000004");
                }
                else
                {
                    Application.OpenURL("https://www.facebook.com/100000000000004");
                }
            }

        }
    }

    /// <summary>
    /// Asks Android's PackageManager for every installed package and scans for an exact name match.
    /// Each using declaration releases its Java reference when its scope ends, and the per-item
    /// reference is released on each loop pass.
    /// </summary>
    private bool checkPackageAppIsPresent(string package)
    {
        using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        using AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        // The flag 0 requests basic package info, which is enough to read packageName.
        int packageCount = appList.Call<int>("size");

        for (int i = 0; i < packageCount; i++)
        {
            using AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageName = appInfo.Get<string>("packageName");
            // CompareTo returns 0 only on an equal string, so a partial name does not match. The
            // loop returns at the first match, or false after checking every entry.
            if (packageName.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
}
