/*
 * Plays the Gameplay scene through GameStateManager's public methods and checks what a player
 * would meet. The checks cover which objects are on, which targets carry off-screen arrows, which
 * stages are saved in PlayerPrefs and what colour the light has. Play saves the chosen stages
 * before starting the scene, so a test can begin at any point of the progression. Time passes only
 * through Engine.Wait in 0.02-second frames, and waits are chosen to fall just before and just
 * after each delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    GameStateManager Game => Get<GameStateManager>();
    /// <summary>
    /// The index follows LightsPerLevel's order, for example 2 for the start light and 0 for night.
    /// </summary>
    static Color Colour(int index) => Get<LightsPerLevel>()._colors[index];
    static Color LightNow => Get<Light>().color;

    /// <summary>Starts Gameplay with these stages saved as done (none: the first run).</summary>
    static void Play(params string[] savedStages)
    {
        // SetInt writes the prefs file, and Start's Engine.Reset reloads that file. The stages are
        // therefore in place when the scene is built.
        foreach (var stage in savedStages) PlayerPrefs.SetInt(stage, 1);
        Start("Gameplay");
    }

    [Fact]
    public void FirstRunShowsTheIntroCameraAndStartLight()
    {
        Play();
        Assert.True(On("StartCam"));
        Assert.False(On("MainCam"));
        Assert.True(On("AllObjectives[4]"));
        // Six seconds in on a first run, neither the UI nor the pop-up has appeared, and the start
        // colour is already reached.
        Engine.Wait(6f);
        Assert.False(On("uioffOn") || On("PopUpPanel"));
        Assert.Equal(Colour(2), LightNow);
        Assert.True(On("DaySound"));
    }

    [Fact]
    public void LaterRunShowsUiAfterThreeAndAHalfSecondsAndPopUpAfterFiveAndAHalf()
    {
        Play("HutObjectives");
        Assert.True(On("MainCam"));
        Assert.False(On("StartCam"));
        // 3.4 s is 170 frames and 3.6 s is 180, bracketing the 3.5-second delay. The pop-up check
        // at 5.6 s brackets 5.5.
        Engine.Wait(3.4f);
        Assert.False(On("uioffOn"));
        Engine.Wait(0.2f);
        Assert.True(On("uioffOn"));
        Assert.False(On("PopUpPanel"));
        Engine.Wait(2f);
        Assert.True(On("PopUpPanel"));
    }

    /// <summary>
    /// Each row gives the expected colour index, the objects that must be on and the stages saved.
    /// For example, hut and fire saved gives night, index 0, with BigFoot on.
    /// </summary>
    [Theory]
    [InlineData(3, new[] { "RealHut", "FireObjectives", "AllObjectives[1]", "DaySound" }, new[] { "HutObjectives" })]
    [InlineData(0, new[] { "RealHut", "FireNearHut", "BigFoot", "AllObjectives[2]", "BoundryObjectives", "NightSound" },
        new[] { "HutObjectives", "FireObjectives" })]
    [InlineData(1, new[] { "RealFenceAroundHut", "Raftobjectives", "BridgeObjectives", "AllObjectives[3]", "FenceParts[0]", "FenceParts[18]", "DaySound" },
        new[] { "HutObjectives", "FireObjectives", "BoundryObjectives" })]
    [InlineData(1, new[] { "bridgeComplete" }, new[] { "HutObjectives", "FireObjectives", "BoundryObjectives", "Bridge" })]
    public void SavedStagesAreReplayedWithTheLightOfTheFurthest(int colour, string[] shown, string[] saved)
    {
        Play(saved);
        // The fade sets the colour once per frame for 50 frames (t from 0 to 0.98 in 0.02 steps),
        // then the final colour on the 51st, about 1.02 s. The 1.1-second wait covers it.
        Engine.Wait(1.1f);
        Assert.All(shown, name => Assert.True(On(name), name));
        Assert.False(On("AllObjectives[4]"));
        Assert.Equal(Colour(colour), LightNow);
        // BigFoot and DisableBridgeHurdle are both off exactly when the fence stage is saved.
        Assert.Equal(saved.Contains("BoundryObjectives"), !On("BigFoot") && !On("DisableBridgeHurdle"));
    }

    [Fact]
    public void IntroEndsWithPlayStartAgain()
    {
        Play();
        Game.PlayStartAgain();
        Assert.False(On("StartCam"));
        Assert.True(On("MainCam"));
        Engine.Wait(5.6f);
        Assert.True(On("uioffOn") && On("PopUpPanel"));
    }

    [Fact]
    public void OkClosesThePopUpAndShowsTheNextObjectiveBeforeTheHutOnly()
    {
        Play();
        // The pop-up is switched on by hand, since on a first run it does not appear within six
        // seconds.
        Obj("PopUpPanel").SetActive(true);
        Game.onOk();
        Assert.False(On("PopUpPanel"));
        Engine.Wait(2.5f);
        Assert.False(On("AllObjectives[4]"));
        Assert.True(On("AllObjectives[0]"));
        Engine.Wait(5f);
        Assert.True(On("PopUpPanel"));

        // Once the hut stage is complete, onOk leaves the pop-up open.
        Game.HutItemsCompleteEnabled();
        Game.onOk();
        Assert.True(On("PopUpPanel"));
    }

    [Fact]
    public void HutIsPointedAtThenBuiltAndSaved()
    {
        Play();
        Game.HutItemsComplete();
        Assert.True(On("HutPointer"));
        Assert.Equal(new[] { "Indicators[0]" }, Arrows);
        Assert.Equal("Build the hut here", Obj("message").GetComponent<Text>().text);
        // The "Build the hut here" message is gone within two seconds.
        Engine.Wait(2f);
        Assert.False(On("message"));

        Game.HutItemsCompleteEnabled();
        Assert.Equal(1, PlayerPrefs.GetInt("HutObjectives"));
        Assert.True(On("RealHut") && On("AllObjectives[1]"));
        Assert.False(On("HutPointer") || On("HutObjectives"));
        Assert.Empty(Arrows);
        Engine.Wait(1.1f);
        Assert.Equal(Colour(3), LightNow);
    }

    [Fact]
    public void FireTurnsTheIslandToNight()
    {
        Play("HutObjectives");
        Game.FireItemsComplete();
        Assert.True(On("FireGrassPointer"));
        Assert.Equal(new[] { "Indicators[1]" }, Arrows);
        Engine.Wait(1.1f);
        Assert.Equal(Colour(4), LightNow);

        Game.FireGrassItemsComplete();
        Assert.Equal(1, PlayerPrefs.GetInt("FireObjectives"));
        Assert.True(On("NightSound") && On("BigFoot") && On("FireNearHut"));
        Assert.False(On("DaySound"));
        Assert.Equal("NighMaterial", Obj("Sea").GetComponent<MeshRenderer>().material.name);
        Assert.Empty(Arrows);
        Engine.Wait(1.1f);
        Assert.Equal(Colour(0), LightNow);
    }

    [Fact]
    public void FenceIsPlacedInOrderWhilePlanksLast()
    {
        Play("HutObjectives", "FireObjectives");
        // Each CreateFence lowers CurrentComepletedFence by two: 36 after the first two calls,
        // then 38 − 2 × part. That is 34 at part 2 and 0 at part 19.
        Game._currentFencePlanks = 3;
        Game.FencePlankpointer();
        Assert.True(On("FencePointer") && On("AllPartsOfFencePointer[0]"));
        Assert.Equal(new[] { "Indicators[2]" }, Arrows);
        Game.CreateFence();
        Game.CreateFence();
        Assert.True(On("FenceParts[17]"));
        Assert.False(On("FenceParts[0]"));
        Assert.Equal(36, Game.CurrentComepletedFence);

        Game._currentFencePlanks = 38;
        for (int part = 2; part <= 19; part++)
        {
            // BoundryObjectives must stay unsaved before every call. Only the last call, the
            // twentieth overall, saves it.
            Assert.NotEqual(1, PlayerPrefs.GetInt("BoundryObjectives"));
            Game.CreateFence();
            Assert.Equal(38 - 2 * part, Game.CurrentComepletedFence);
        }
        Assert.All(Enumerable.Range(0, 19), i => Assert.True(On("FenceParts[" + i + "]")));
        Assert.Equal(1, PlayerPrefs.GetInt("BoundryObjectives"));
        Assert.True(On("Raftobjectives") && On("BridgeObjectives") && On("NightSound"));
        Assert.False(On("DisableBridgeHurdle"));
        Assert.Empty(Arrows);
        // At 15.4 s BigFoot is already gone but the day colour has not arrived. By 16.6 s it has.
        Engine.Wait(15.4f);
        Assert.NotEqual(Colour(1), LightNow);
        Assert.False(On("BigFoot"));
        Engine.Wait(1.2f);
        Assert.Equal(Colour(1), LightNow);
    }

    [Fact]
    public void RaftIsPointedAtThenBuilt()
    {
        Play("HutObjectives", "FireObjectives", "BoundryObjectives");
        Game.RaftPointer();
        Assert.True(On("_RaftPointer"));
        Assert.Equal(new[] { "Indicators[21]" }, Arrows);
        Game.CreateRaft();
        Assert.True(On("Raft"));
        Assert.Empty(Arrows);
    }

    [Fact]
    public void BridgeIsPointedAtThenSaved()
    {
        Play("HutObjectives", "FireObjectives", "BoundryObjectives");
        Game.BridgePointer();
        Assert.True(On("bridgePointer"));
        Game.Bridgecomplete();
        Assert.True(On("bridgeComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bridge"));
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, true, true)]
    [InlineData(3, false, false)]
    public void WeaponButtonsFollowTheCounter(int weapons, bool others, bool switcher)
    {
        Play();
        // Each button starts opposite to the expected "others" state, so the test sees enableBtn
        // change it.
        Obj("othersbtn").SetActive(!others);
        Obj("switchbtn").SetActive(!others);
        Game.weaponCounter = weapons;
        Game.enableBtn();
        Assert.Equal(others, On("othersbtn"));
        Assert.Equal(switcher, On("switchbtn"));
    }

    [Fact]
    public void GunPickUpTextGoesAfterFiveSecondsAndItsArrowOnRequest()
    {
        Play();
        Game.removePickUpText();
        Assert.Equal(new[] { "Indicators[22]" }, Arrows);
        // 4.9 s and 5.1 s bracket the five-second removal. The Text component goes but the object
        // stays on.
        Engine.Wait(4.9f);
        Assert.NotNull(Obj("PickUpGunText").GetComponent<Text>());
        Engine.Wait(0.2f);
        Assert.Null(Obj("PickUpGunText").GetComponent<Text>());
        Assert.True(On("PickUpGunText"));
        Game.RemoveIndicatorOfGun();
        Assert.Empty(Arrows);
        Game.RemoveMessage();
        Assert.False(On("message"));
    }

    [Fact]
    public void GateAnimatorStopsAfterPointNineFiveSeconds()
    {
        Play();
        var animator = Obj("DoorAnim").GetComponent<Animator>();
        Get<DoorOfFence>().OpenDoor();
        Assert.True(animator.enabled);
        // 0.9 s and 1.0 s bracket the 0.95-second stop. In the last case, the close at 0.5 s
        // restarts the timing: still on at 1.0 s, off at 1.5 s.
        Engine.Wait(0.9f);
        Assert.True(animator.enabled);
        Engine.Wait(0.1f);
        Assert.False(animator.enabled);

        Get<DoorOfFence>().CloseDoor();
        Assert.True(animator.enabled);
        Engine.Wait(1f);
        Assert.False(animator.enabled);

        Get<DoorOfFence>().OpenDoor();
        Engine.Wait(0.5f);
        Get<DoorOfFence>().CloseDoor();
        Engine.Wait(0.5f);
        Assert.True(animator.enabled);
        Engine.Wait(0.5f);
        Assert.False(animator.enabled);
    }

    [Fact]
    public void OnlyThePlayerDrowns()
    {
        Play();
        var other = new GameObject("Enemy") { tag = "Enemy" };
        Engine.Send(Obj("DrawonedDead"), "OnTriggerEnter", other.AddComponent<Collider>());
        Assert.False(On("DeathAnimObj"));
        // The same collider is sent again after its tag changes, so only the tag decides whether
        // DeathAnimObj comes on.
        other.tag = "Player";
        Engine.Send(Obj("DrawonedDead"), "OnTriggerEnter", other.GetComponent<Collider>());
        Assert.True(On("DeathAnimObj"));
    }

    [Fact]
    public void FaderHoldsItsAnimatorThenGoes()
    {
        Play();
        Obj("faderobject").SetActive(true);
        Get<Fader>().FaderFunc();
        var animator = Obj("faderobject").GetComponent<Animator>();
        Assert.False(animator.enabled);
        // The animator stays off until some point before 3.5 s, and the object is destroyed by 8.5
        // s.
        Engine.Wait(3.5f);
        Assert.True(animator.enabled);
        Engine.Wait(5f);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "faderobject");
    }
}
