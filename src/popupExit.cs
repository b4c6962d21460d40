/*
 * Controls the exit popup. On enable it can show a random description. Yes quits the application,
 * and No restores ManuPanel from MainMenuButton.mainManuBtnInstance and hides the popup, playing
 * the click sound in both cases.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class popupExit : MonoBehaviour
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
            // Integer Range excludes the maximum, and an empty array throws here.
            descriptionText.text = descritions[UnityEngine.Random.Range(0, descritions.Length)];
        }
    }

    public void btnYes()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        // Application.Quit has no effect in the Unity editor, so Yes appears to do nothing there
        // beyond the click.
        Application.Quit();
    }
    public void btnNo()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        gameObject.SetActive(false);
    }
}
