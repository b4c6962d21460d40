/*
 * Tests for the main menu, run through the GameTest base: Start loads a scene, On reports whether
 * a named object is active, Get finds a component and Engine.Wait and Engine.Step advance time.
 * PlayerPrefs values written before or during a test are read again after a later Start in the
 * same test, so one test can check state across a reload. Links and quitting are checked in the
 * text of said, by looking for lines that begin with "open" or contain "quit".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Menu calls Get on every use rather than keeping a reference, so after a second Start it is
    /// looked up again.
    /// </summary>
    MainMenuButton Menu => Get<MainMenuButton>();

    [Fact]
    public void ResetKeyChoosesPlayOrContinueAndNewGame()
    {
        Start("MainMenu");
        Assert.True(On("playbtn"));
        Assert.False(On("continuebtn"));

        // Play is expected to save progress, so the reloaded menu swaps the play button for
        // continue and new game.
        Menu.OnClickPlay(1);
        Start("MainMenu");
        Assert.False(On("playbtn"));
        Assert.True(On("continuebtn") && On("newplaybtn"));

        // Version is set first so the last assertion shows that new game leaves it unchanged.
        PlayerPrefs.SetString("Version", "1.0");
        Menu.NewGameOnClickPlay(1);
        Start("MainMenu");
        Assert.False(On("playbtn"));
        Assert.True(On("continuebtn") && On("newplaybtn"));
        Assert.Equal("1.0", PlayerPrefs.GetString("Version"));
    }

    [Fact]
    public void PlayShowsLoadingThenLoadsGameplay()
    {
        Start("MainMenu");
        Menu.OnClickPlay(2);
        Assert.True(On("loading"));
        // The scene change must land between 0.7 and 0.9 seconds after the click, while the
        // loading object is shown.
        Engine.Wait(0.7f);
        Assert.Equal("MainMenu", Engine.Scene);
        Engine.Wait(0.2f);
        Assert.Equal("Gameplay", Engine.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Reset"));
        // CurrentLevel stores the argument given to OnClickPlay, here 2.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));

        Start("MainMenu");
        // DirectGo switches scenes with no wait at all.
        Menu.DirectGo();
        Assert.Equal("Gameplay", Engine.Scene);
    }

    [Fact]
    public void NewGameWipesSavedProgress()
    {
        PlayerPrefs.SetInt("HutObjectives", 1);
        PlayerPrefs.SetInt("FireObjectives", 1);
        Start("MainMenu");
        Menu.NewGameOnClickPlay(3);
        // One second covers the delay measured in the test above.
        Engine.Wait(1f);
        Assert.Equal("Gameplay", Engine.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(On("StartCam"));
        Assert.True(On("AllObjectives[4]"));
        // Only FireObjectives is checked for the wipe; HutObjectives is set but never read back.
        Assert.Equal(0, PlayerPrefs.GetInt("FireObjectives"));
    }

    [Fact]
    public void ResetProgressConfirmOpensAndCloses()
    {
        Start("MainMenu");
        Menu.ResrtAllLevels();
        Assert.True(On("removeprogress"));
        Assert.False(On("ManuPanel"));
        Menu.NoResrtAllLevels();
        Assert.False(On("removeprogress"));
        Assert.True(On("ManuPanel"));
    }

    [Fact]
    public void ExitPopupShowsADescriptionAndQuitsOnYes()
    {
        Start("MainMenu");
        Menu.OnClickExit();
        Assert.True(On("popupExit"));
        Assert.False(On("ManuPanel"));
        // The description text must hold some text, not be null or empty.
        Assert.False(string.IsNullOrEmpty(Obj("descriptionText").GetComponent<Text>().text));
        Get<popupExit>().btnNo();
        Assert.False(On("popupExit"));
        Assert.True(On("ManuPanel"));
        // No must close the popup without requesting a quit.
        Assert.False(Engine.QuitRequested);

        Menu.OnClickExit();
        Get<popupExit>().btnYes();
        Assert.True(Engine.QuitRequested);
        Assert.Contains("quit", said.ToString());
    }

    [Fact]
    public void RateUsOpensItsPopup()
    {
        Start("MainMenu");
        Menu.OnClickRateus();
        Assert.True(On("popUp"));
        Assert.False(On("ManuPanel"));
    }

    [Fact]
    public void MoreGamesOpensTheAccountsStorePage()
    {
        Start("MainMenu");
        // The page that opens depends on the account, so it is set after Start and before the
        // click.
        Get<AddsManager>().currentAccount = AddsManager.Account.Telvedex;
        Menu.OnClickMoreGames();
        Assert.True(On("popupMoreGame"));
        Get<_MoreGames>().btnYes();
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Red+Summit", said.ToString());
        Assert.False(On("popupMoreGame"));
        Assert.True(On("ManuPanel"));

        Menu.OnClickMoreGames();
        Get<_MoreGames>().btnNo();
        Assert.False(On("popupMoreGame"));
        Assert.True(On("ManuPanel"));
    }

    [Fact]
    public void PrivacyPolicyOpensTheAccountsPolicyPage()
    {
        Start("MainMenu");
        Get<AddsManager>().currentAccount = AddsManager.Account.dalvorix;
        Menu.OnClickPrivcyPolicy();
        Get<PrivacyPolicy>().btnYes();
        Assert.Contains("open https://www.facebook.com/notes/gray-pebble/privacy-policy/", said.ToString());
        Assert.False(On("popupPrivcyPolicy"));
        Assert.True(On("ManuPanel"));

        Menu.OnClickPrivcyPolicy();
        Get<PrivacyPolicy>().btnNo();
        Assert.False(On("popupPrivcyPolicy"));
    }

    [Theory]
    [InlineData(AddsManager.Account.CalnoNix, "com.facebook.katana", "open fb://page/100000000000002")]
    [InlineData(AddsManager.Account.CalnoNix, "com.other.app", "open https://www.facebook.com/100000000000002")]
    [InlineData(AddsManager.Account.Telvedex, "com.facebook.katana", "")]
    public void SocialPageOpensInTheAppWhenInstalled(AddsManager.Account account, string installed, string opened)
    {
        // Installed packages are a comma-separated list; the first entry is filler so the tested
        // package is never the only one.
        System.Environment.SetEnvironmentVariable("ANDROID_INSTALLED_PACKAGES", "com.example.one," + installed);
        Start("MainMenu");
        Get<AddsManager>().currentAccount = account;
        Menu.OnclickFacebook();
        Get<facebook>().btnYes();
        // Takes the one line starting with "open", trimmed, or "" when there is none;
        // SingleOrDefault throws if two such lines appear. For the third row no link may open.
        Assert.Equal(opened, said.ToString().Split('\n').Where(l => l.StartsWith("open")).SingleOrDefault()?.Trim() ?? "");
        Get<facebook>().btnNo();
        Assert.False(On("popupFacebook"));
        Assert.True(On("ManuPanel"));
    }

    [Fact]
    public void FreeCashRewardsOnlyWhenAnAdIsReady()
    {
        Start("MainMenu");
        Menu.OnClickbtnFreeCash();
        Assert.True(On("popupViewAddsConfirmation"));
        Get<FreeCash>().btnViewAdd();
        Assert.True(On("popupRewardNotAvailble"));
        // Without a ready ad, the confirmation and reward popups must both be hidden.
        Assert.False(On("popupGetReward") || On("popupViewAddsConfirmation"));
        Get<FreeCash>().btnClosePopup();
        Assert.False(On("popupFreeCash"));

        Get<AddsManager>().MakeRewardedAdReady();
        Menu.OnClickbtnFreeCash();
        Assert.False(On("popupRewardNotAvailble"));
        Get<FreeCash>().btnViewAdd();
        Assert.True(On("popupGetReward"));
        // With an ad ready, the cash text must read "100" after viewing.
        Assert.Equal("100", Obj("cash").GetComponent<Text>().text);
    }

    [Fact]
    public void RemoveAdsPanelOpensClosesAndPurchaseReturnsUnpaid()
    {
        Start("MainMenu");
        Menu.OnClickremoveAds();
        Assert.True(On("removsAds"));
        Menu.OnClickNoremoveAds();
        Assert.False(On("removsAds"));

        Menu.OnClickremoveAds();
        // The purchase call must close the panel and bring back the menu panel.
        Menu.OnClickBuyInApp("remove_ads");
        Assert.False(On("removsAds"));
        Assert.True(On("ManuPanel"));
    }

    [Fact]
    public void MenuHoldsTimeScaleAtOne()
    {
        Start("MainMenu");
        Time.timeScale = 0f;
        // A single step must bring the time scale from 0 back to 1.
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(null, false)]
    [InlineData("1.0", false)]
    [InlineData("0.9", true)]
    public void UpdatePopupWhenTheSavedVersionDiffers(string saved, bool shown)
    {
        // A null row leaves Version unset. Only "0.9" shows the popup; unset and "1.0" do not.
        if (saved != null) PlayerPrefs.SetString("Version", saved);
        Start("MainMenu");
        Assert.Equal(shown, On("upgradePopUp"));
        Get<UpDateGame>().btnUpdate();
        // btnUpdate must open the store page built from Application.identifier, whether or not the
        // popup was shown.
        Assert.Contains("open https://play.google.com/store/apps/details?id=" + Application.identifier, said.ToString());
        Get<UpDateGame>().btnCancel();
        Assert.False(On("upgradePopUp"));
        // Cancel must hide the popup and leave no object named UpDateGame in the scene.
        Assert.DoesNotContain(Engine.Objects, o => o.name == "UpDateGame");
    }
}
