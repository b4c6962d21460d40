/*
 * Drives the level's stage chain (hut, fire, fence, then raft and bridge) through its public
 * methods by toggling scene objects, objective panels, off-screen indicators and lighting. Each
 * finished stage writes 1 to its PlayerPrefs key, and Awake and Start read those keys on the next
 * load to rebuild the same scene state, checking stages in order so the furthest one wins. Item
 * counters live only in memory and are zeroed in Start. The fence is built in 19 two-plank steps:
 * PartOfFence points at the next part, and CreateFence builds it and then calls PartOfFence again.
 * Pop-ups and the main UI appear on coroutine timers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Greyman;

public class GameStateManager : MonoBehaviour
{
    /// <summary>
    /// Indexes 0, 1 and 2 are read by HutItemsComplete, FireItemsComplete and FencePlankpointer, so
    /// the array needs at least three entries.
    /// </summary>
    public string[] AllMessages;
    [HideInInspector]
    public int _currentPlanks;
    [HideInInspector]
    public int _currentGrass;
    [HideInInspector]
    public int _currentFireGrass;
    /// <summary>
    /// Counts planks gathered for the fence over the whole stage; CreateFence never subtracts from
    /// it, so each step compares it with a rising threshold (2, 4, ... 38) instead of spending it.
    /// </summary>
    [HideInInspector]
    public int _currentFencePlanks;
    [HideInInspector]
    public int _currentPlanksForRaft;
    [HideInInspector]
    public int _currentClothForRaft;
    [HideInInspector]
    public int _currentRopeForRaft;
    [HideInInspector]
    public int _currentAppleForRaft;
    [HideInInspector]
    public int _currentCoconutForRaft;
    [HideInInspector]
    public int _currentBottleForRaft;
    [HideInInspector]
    public int _currentChickenForRaft;

    [HideInInspector]
    public int _bridgeComponents;

    [Separator("AllPointers")]
    public GameObject HutPointer;
    [Separator("AllPointers")]
    public GameObject FireGrassPointer;
    [Separator("AllPointers")]
    public GameObject FencePointer;
    [Separator("AllPointers")]
    public GameObject _RaftPointer;
    [Separator("AllPointers")]
    public GameObject bridgePointer;
    /// <summary>
    /// Entry k is shown by PartOfFence for fence step k, from 0 to 18, so 19 entries are needed.
    /// </summary>
    public GameObject[] AllPartsOfFencePointer;

    /// <summary>
    /// Panels swapped as stages advance: index 4 is the opening objective, then 0 for the hut, 1
    /// for fire, 2 for the fence and 3 once the fence is finished.
    /// </summary>
    [Separator("ObjectivesPanel")]
    public GameObject[] AllObjectives;


    [Separator("Misilinious")]
    public GameObject FireNearHut;
    public GameObject DisableBridgeHurdle;
    public Text message;
    public static GameStateManager ManagerInstance;
    public GameObject RealHut;
    public GameObject RealFenceAroundHut;
    public GameObject Raft;
    public GameObject bridgeComplete;
    public GameObject faderobject;
    public GameObject BigFoot;

    public GameObject HutObjectives;
    public GameObject FireObjectives;
    public GameObject BoundryObjectives;
    public GameObject Raftobjectives;
    public GameObject BridgeObjectives;

    public GameObject Axe;
    public GameObject shotgun;
    public GameObject Protines;
    public GameObject ShotGun;
    public GameObject uioffOn;

    public GameObject PopUpPanel;


    [Separator("HutItems")]
    public Text CurrentPlanks;
    public Text CurrentGrass;

    [Separator("HutLoadingFillingObjective")]
    public GameObject Loading;
    public Image Filler;
    public GameObject HutAnimation;

    public GameObject LoadingFence;
    public Image FillerFence;
    public GameObject LoadingRaft;
    public Image FillerRaft;
    public GameObject RaftAnimated;

    public GameObject RaftPartbyPart;
    [Separator("AnimationCamera")]
    public GameObject StartCam;
    public GameObject EndCam;
    public GameObject MainCam;

    /// <summary>
    /// True when saved progress exists or after PlayStartAgain; Start queues the main UI and the
    /// pop-up only when it is set, so on a first run those appear only once PlayStartAgain is
    /// called.
    /// </summary>
    bool introFinished = false;

    public GameObject switchbtn;
    public GameObject othersbtn;
    /// <summary>
    /// Read by enableBtn to decide which weapon buttons are shown.
    /// </summary>
    public int weaponCounter = 0;

    [Separator("FireGrass")]
    public Text CurrentFireGrass;

    [Separator("FenceAroundHut")]
    public Text CurrentPlanksForFence;

    public GameObject FenceAnimated;


    [Separator("RaftItems")]
    public Text CurrentPlanksForRaft;
    public Text CurrentClothForRaft;
    public Text CurrentRopeForRaft;
    public Text CurrentAppleForRaft;
    public Text CurrentCoconutForRaft;
    public Text CurrentBottleForRaft;
    public Text CurrentChickenForRaft;
    public Text CauseOfDeath;


    [Separator("Hands")]
    public GameObject OldHand;
    public GameObject NewHand;
    public GameObject NewHandFence;
    public GameObject NewHandRaft;


    /// <summary>
    /// Targets for offScreenArrow: 0 hut, 1 fire grass, 2 to 20 the 19 fence steps, 21 raft and 22
    /// the gun, so at least 23 entries are needed.
    /// </summary>
    [Separator("Indicators")]
    public Transform[] Indicators;
    public Greyman.OffScreenIndicator offScreenArrow;

    [Separator("FenceANimation")]
    public GameObject FenceAnimationInstantiatedGameObject;

    /// <summary>
    /// The 19 fence pieces; the build order is 17, then 0 to 16, then 18. Start activates every
    /// piece at once when the fence stage was already finished.
    /// </summary>
    [Separator("FencePartByPart")]
    public GameObject[] FenceParts;
    public bool fenceCounterBool = false;
    /// <summary>
    /// Counts down from 38 by 2 per built part and selects the current step: step k is reached when
    /// it equals 38 - 2k, and it reaches 0 after step 18. The step ladder assumes it starts at 38,
    /// and it is not stored in PlayerPrefs.
    /// </summary>
    public int CurrentComepletedFence = 38;
    /// <summary>
    /// Set by PartOfFence to the FenceParts index that CreateFence activates for the same step, for
    /// example 17 for the first step and 0 for the second.
    /// </summary>
    [HideInInspector]
    public int spawnPosition;
    public Text PickUpGunText;
    /// <summary>
    /// On the first run, where no HutObjectives key exists, every progress key is written as 0 and
    /// the intro camera is used; otherwise the main camera starts and the stored keys are replayed.
    /// The stage blocks run in order, so a later stage hides what an earlier one showed, e.g.
    /// BigFoot is switched on for the fire stage and off again once BoundryObjectives is 1.
    /// </summary>
    void Awake()
    {
        // Assigned in Awake so the static reference is set before any Start method in the scene
        // runs.
        ManagerInstance = FindObjectOfType<GameStateManager>();

        if (!PlayerPrefs.HasKey("HutObjectives"))
        {
            PlayerPrefs.SetInt("HutObjectives", 0);
            PlayerPrefs.SetInt("FireObjectives", 0);
            PlayerPrefs.SetInt("BoundryObjectives", 0);
            PlayerPrefs.SetInt("RaftObjectives", 0);
            PlayerPrefs.SetInt("Bridge", 0);
            PlayerPrefs.SetInt("Shotgun", 0);
            PlayerPrefs.SetInt("Axe", 0);
            PlayerPrefs.SetInt("CheckGun", 0);
            introFinished = false;
            // StartCam stays active until PlayStartAgain switches to MainCam.
            StartCam.SetActive(true);
            weaponCounter = 0;
        }
        else
        {
            // Any existing HutObjectives key counts as saved progress, even when every key is
            // still 0, so the intro is skipped on every run after the first.
            introFinished = true;
            MainCam.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Bridge") == 1)
        {
            bridgeComplete.SetActive(true);

        }
        // The opening objective AllObjectives[4] is hidden again by nextPop after the first pop-up
        // is confirmed.
        if (PlayerPrefs.GetInt("HutObjectives") == 0)
        {
            AllObjectives[4].SetActive(true);
        }
        if (PlayerPrefs.GetInt("HutObjectives") == 1)
        {
            RealHut.SetActive(true);
            HutObjectives.SetActive(false);
            FireObjectives.SetActive(true);
            AllObjectives[0].SetActive(false);
            AllObjectives[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("FireObjectives") == 1)
        {
            FireObjectives.SetActive(false);

            FireNearHut.SetActive(true);
            BoundryObjectives.SetActive(true);
            AllObjectives[1].SetActive(false);
            AllObjectives[2].SetActive(true);
            BigFoot.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BoundryObjectives") == 1)
        {
            BoundryObjectives.SetActive(false);
            RealFenceAroundHut.SetActive(true);
            Raftobjectives.SetActive(true);
            BridgeObjectives.SetActive(true);
            Axe.SetActive(true);
            Protines.SetActive(true);

            AllObjectives[2].SetActive(false);
            AllObjectives[3].SetActive(true);
            BigFoot.SetActive(false);
        }




    }


    /// <summary>
    /// Public so PlayStartAgain can run it a second time.
    /// </summary>
    public void Start()
    {


        //At Start all counters are zero 
        _currentPlanks = 0;
        _currentGrass = 0;
        _currentFireGrass = 0;
        _currentFencePlanks = 0;
        _currentPlanksForRaft = 0;
        _currentClothForRaft = 0;
        _currentRopeForRaft = 0;
        _currentAppleForRaft = 0;
        _currentCoconutForRaft = 0;
        _currentBottleForRaft = 0;
        _currentChickenForRaft = 0;

        ///telling basic Ui about counters

        CurrentGrass.text = _currentGrass + "/5";
        // The required amounts are fixed in these strings (5 planks, 5 grass, 4 fire grass, 38
        // fence planks and the raft amounts), so changing a goal means changing its text as well.
        CurrentPlanks.text = _currentPlanks + "/5";
        CurrentFireGrass.text = _currentFireGrass + "/4";
        CurrentPlanksForFence.text = _currentFencePlanks + "/38";
        CurrentPlanksForRaft.text = _currentPlanksForRaft + " /6";
        CurrentClothForRaft.text = _currentClothForRaft + " /4";
        CurrentRopeForRaft.text = _currentRopeForRaft + " /8";
        CurrentAppleForRaft.text = _currentAppleForRaft + " /10";
        CurrentCoconutForRaft.text = _currentCoconutForRaft + " /3";
        CurrentBottleForRaft.text = _currentBottleForRaft + " /2";
        CurrentChickenForRaft.text = _currentChickenForRaft + " /3";

        ///at start bridge counter zero
        _bridgeComponents = 0;

        // Stages are checked from furthest to earliest with else-if, so only the lighting and
        // objects of the highest saved stage are applied.
        if (PlayerPrefs.GetInt("BoundryObjectives") == 1)
        {
            // Resetting Axe to 0 on this stage means the Axe check below leaves the axe active
            // here.
            PlayerPrefs.SetInt("Axe", 0);
            DisableBridgeHurdle.SetActive(false);
            DayTime();
            Debug.Log("day");
            // All pieces are shown at once because the fence progress in CurrentComepletedFence is
            // not stored between loads.
            foreach (GameObject item in FenceParts)
            {
                item.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("FireObjectives") == 1)
        {
            RealFenceAroundHut.SetActive(true);
            Debug.Log("night");

            // This branch calls changelightAtOnce, while the live fire transition in NightTime calls
            // changelight with the same colour index 0.
            LightsPerLevel.instanceOfLight.changelightAtOnce(LightsPerLevel.instanceOfLight._colors[0]);
        }
        else if (PlayerPrefs.GetInt("HutObjectives") == 1)
        {

            Debug.Log("eve");
            // Uses the same evening light, colour index 3, as HutItemsCompleteEnabled.
            RealHutCompleteEveningmode();

        }
        else if (PlayerPrefs.GetInt("HutObjectives") == 0)
        {

            Debug.Log("Start");
            // Colour index 2 is used only for the first stage.
            LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[2]);

        }

        if (PlayerPrefs.GetInt("Axe") == 1)
        {
            Axe.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Shotgun") == 1)
        {
            shotgun.SetActive(false);
        }
        // Only when introFinished is set, i.e. on later runs or after PlayStartAgain, does the main
        // UI appear after 3.5 s and the pop-up after 5.5 s.
        if (introFinished)
        {
            StartCoroutine(UIMainEnabler());
            StartCoroutine(PopUps());
        }


    }

    /// <summary>
    /// Shows the hut pointer and indicator 0 and flashes AllMessages[0] for 2 s without saving
    /// progress; HutItemsCompleteEnabled saves the stage and removes indicator 0.
    /// </summary>
    public void HutItemsComplete()
    {
        HutPointer.SetActive(true);
        offScreenArrow.AddIndicator(Indicators[0], 0);
        message.text = string.Empty + AllMessages[0];
        message.gameObject.SetActive(true);
        // Invoke looks RemoveMessage up by its name, so renaming that method would stop the
        // message from hiding without a compile error.
        Invoke("RemoveMessage", 2f);



    }

    /// <summary>
    /// Saves HutObjectives = 1 and sets up the same objects Awake restores for that key, then
    /// switches to the evening light and queues the pop-up for 5.5 s later.
    /// </summary>
    public void HutItemsCompleteEnabled()
    {

        RealHut.SetActive(true);
        PlayerPrefs.SetInt("HutObjectives", 1);
        FireObjectives.SetActive(true);
        AllObjectives[0].SetActive(false);
        AllObjectives[1].SetActive(true);
        HutPointer.SetActive(false);

        HutObjectives.SetActive(false);

        offScreenArrow.RemoveIndicator(Indicators[0]);

        RealHutCompleteEveningmode();

        StartCoroutine(PopUps());


    }

    /// <summary>
    /// Saves FireObjectives = 1 and mirrors what Awake restores for that stage, then switches sound
    /// and sea material to the night set, sets the night light and shows BigFoot.
    /// </summary>
    public void FireGrassItemsComplete()
    {


        PlayerPrefs.SetInt("FireObjectives", 1);

        soundManager.SoundInstance.DaySound.SetActive(false);
        soundManager.SoundInstance.NightSound.SetActive(true);
        soundManager.SoundInstance.Sea.GetComponent<MeshRenderer>().material = soundManager.SoundInstance.NighMaterial;

        FireObjectives.SetActive(false);
        FireNearHut.SetActive(true);
        BoundryObjectives.SetActive(true);
        AllObjectives[1].SetActive(false);
        AllObjectives[2].SetActive(true);

        NightTime();
        BigFoot.SetActive(true);

        offScreenArrow.RemoveIndicator(Indicators[1]);
        StartCoroutine(PopUps());


    }
    /// <summary>
    /// Shows FireGrassPointer and indicator 1, which FireGrassItemsComplete later removes, and
    /// moves the light to colour index 4; no progress is saved here.
    /// </summary>
    public void FireItemsComplete()
    {
        message.text = string.Empty + AllMessages[1];
        message.gameObject.SetActive(true);
        Invoke("RemoveMessage", 2f);
        FireGrassPointer.SetActive(true);
        offScreenArrow.AddIndicator(Indicators[1], 0);
        RealFenceAroundHut.SetActive(true);
        AlmostNightTime();

        soundManager.SoundInstance.Start();




    }

    /// <summary>
    /// Finds the current fence step by matching CurrentComepletedFence exactly, so at most one
    /// branch runs, and shows that step's pointer and indicator only if enough planks are held.
    /// Step k (0 to 18) needs CurrentComepletedFence == 38 - 2k and at least 2(k + 1) planks, and
    /// uses AllPartsOfFencePointer[k] and Indicators[k + 2]. Example: after three parts the counter
    /// is 32, so with 8 planks pointer 3 and indicator 5 are shown and spawnPosition becomes 2.
    /// With too few planks nothing else changes.
    /// </summary>
    public void PartOfFence()
    {
        // FencePointer is shown even when no step matches, e.g. once the fence is finished and the
        // counter is 0.
        FencePointer.SetActive(true);
        if (_currentFencePlanks >= 2 && CurrentComepletedFence == 38)
        {
            offScreenArrow.AddIndicator(Indicators[2], 0);
            AllPartsOfFencePointer[0].SetActive(true);
            spawnPosition = 17;

        }
        else if (_currentFencePlanks >= 4 && CurrentComepletedFence == 36)
        {
            offScreenArrow.AddIndicator(Indicators[3], 0);
            AllPartsOfFencePointer[1].SetActive(true);
            spawnPosition = 0;

        }
        else if (_currentFencePlanks >= 6 && CurrentComepletedFence == 34)
        {
            offScreenArrow.AddIndicator(Indicators[4], 0);
            AllPartsOfFencePointer[2].SetActive(true);
            spawnPosition = 1;

        }
        else if (_currentFencePlanks >= 8 && CurrentComepletedFence == 32)
        {
            offScreenArrow.AddIndicator(Indicators[5], 0);
            AllPartsOfFencePointer[3].SetActive(true);
            spawnPosition = 2;

        }
        else if (_currentFencePlanks >= 10 && CurrentComepletedFence == 30)
        {
            offScreenArrow.AddIndicator(Indicators[6], 0);
            AllPartsOfFencePointer[4].SetActive(true);
            spawnPosition = 3;

        }
        else if (_currentFencePlanks >= 12 && CurrentComepletedFence == 28)
        {
            offScreenArrow.AddIndicator(Indicators[7], 0);
            AllPartsOfFencePointer[5].SetActive(true);
            spawnPosition = 4;

        }
        else if (_currentFencePlanks >= 14 && CurrentComepletedFence == 26)
        {
            offScreenArrow.AddIndicator(Indicators[8], 0);
            AllPartsOfFencePointer[6].SetActive(true);
            spawnPosition = 5;

        }
        else if (_currentFencePlanks >= 16 && CurrentComepletedFence == 24)
        {
            offScreenArrow.AddIndicator(Indicators[9], 0);
            AllPartsOfFencePointer[7].SetActive(true);
            spawnPosition = 6;

        }
        else if (_currentFencePlanks >= 18 && CurrentComepletedFence == 22)
        {
            offScreenArrow.AddIndicator(Indicators[10], 0);
            AllPartsOfFencePointer[8].SetActive(true);
            spawnPosition = 7;

        }
        else if (_currentFencePlanks >= 20 && CurrentComepletedFence == 20)
        {
            offScreenArrow.AddIndicator(Indicators[11], 0);
            AllPartsOfFencePointer[9].SetActive(true);
            spawnPosition = 8;

        }
        else if (_currentFencePlanks >= 22 && CurrentComepletedFence == 18)
        {
            offScreenArrow.AddIndicator(Indicators[12], 0);
            AllPartsOfFencePointer[10].SetActive(true);
            spawnPosition = 9;

        }
        else if (_currentFencePlanks >= 24 && CurrentComepletedFence == 16)
        {
            offScreenArrow.AddIndicator(Indicators[13], 0);
            AllPartsOfFencePointer[11].SetActive(true);
            spawnPosition = 10;

        }
        else if (_currentFencePlanks >= 26 && CurrentComepletedFence == 14)
        {
            offScreenArrow.AddIndicator(Indicators[14], 0);
            AllPartsOfFencePointer[12].SetActive(true);
            spawnPosition = 11;

        }
        else if (_currentFencePlanks >= 28 && CurrentComepletedFence == 12)
        {
            offScreenArrow.AddIndicator(Indicators[15], 0);
            AllPartsOfFencePointer[13].SetActive(true);
            spawnPosition = 12;

        }
        else if (_currentFencePlanks >= 30 && CurrentComepletedFence == 10)
        {
            offScreenArrow.AddIndicator(Indicators[16], 0);
            AllPartsOfFencePointer[14].SetActive(true);
            spawnPosition = 13;

        }
        else if (_currentFencePlanks >= 32 && CurrentComepletedFence == 8)
        {
            offScreenArrow.AddIndicator(Indicators[17], 0);
            AllPartsOfFencePointer[15].SetActive(true);
            spawnPosition = 14;

        }
        else if (_currentFencePlanks >= 34 && CurrentComepletedFence == 6)
        {
            offScreenArrow.AddIndicator(Indicators[18], 0);
            AllPartsOfFencePointer[16].SetActive(true);
            spawnPosition = 15;

        }
        else if (_currentFencePlanks >= 36 && CurrentComepletedFence == 4)
        {
            offScreenArrow.AddIndicator(Indicators[19], 0);
            AllPartsOfFencePointer[17].SetActive(true);
            spawnPosition = 16;

        }
        else if (_currentFencePlanks >= 38 && CurrentComepletedFence == 2)
        {
            offScreenArrow.AddIndicator(Indicators[20], 0);
            AllPartsOfFencePointer[18].SetActive(true);
            // The last step uses index 18 while the first used 17, matching the order in which
            // CreateFence activates FenceParts.
            spawnPosition = 18;


        }

    }

    /// <summary>
    /// Delegates to PartOfFence, so the step pointer appears only once enough planks are held.
    /// </summary>
    public void FencePlankpointer()
    {
        message.text = string.Empty + AllMessages[2];
        FencePointer.SetActive(true);
        PartOfFence();

    }
    /// <summary>
    /// Builds the current step if its plank threshold is met: activates its FenceParts entry,
    /// lowers CurrentComepletedFence by 2 and removes that step's indicator. Planks are not
    /// consumed. Example: building at 36 with 4 planks leaves the counter at 34, and the next
    /// pointer appears once 6 planks are held.
    /// </summary>
    public void CreateFence()
    {

        if (_currentFencePlanks >= 2 && CurrentComepletedFence == 38)
        {

            FenceParts[17].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[2]);


        }
        else if (_currentFencePlanks >= 4 && CurrentComepletedFence == 36)
        {
            FenceParts[0].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[3]);

        }
        else if (_currentFencePlanks >= 6 && CurrentComepletedFence == 34)
        {
            FenceParts[1].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[4]);
        }
        else if (_currentFencePlanks >= 8 && CurrentComepletedFence == 32)
        {
            FenceParts[2].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[5]);

        }
        else if (_currentFencePlanks >= 10 && CurrentComepletedFence == 30)
        {
            FenceParts[3].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[6]);

        }
        else if (_currentFencePlanks >= 12 && CurrentComepletedFence == 28)
        {
            FenceParts[4].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[7]);

        }
        else if (_currentFencePlanks >= 14 && CurrentComepletedFence == 26)
        {
            FenceParts[5].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[8]);

        }
        else if (_currentFencePlanks >= 16 && CurrentComepletedFence == 24)
        {
            FenceParts[6].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[9]);

        }
        else if (_currentFencePlanks >= 18 && CurrentComepletedFence == 22)
        {
            FenceParts[7].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[10]);

        }
        else if (_currentFencePlanks >= 20 && CurrentComepletedFence == 20)
        {
            FenceParts[8].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[11]);

        }
        else if (_currentFencePlanks >= 22 && CurrentComepletedFence == 18)
        {
            FenceParts[9].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[12]);

        }
        else if (_currentFencePlanks >= 24 && CurrentComepletedFence == 16)
        {
            FenceParts[10].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[13]);

        }
        else if (_currentFencePlanks >= 26 && CurrentComepletedFence == 14)
        {
            FenceParts[11].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[14]);

        }
        else if (_currentFencePlanks >= 28 && CurrentComepletedFence == 12)
        {
            FenceParts[12].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[15]);

        }
        else if (_currentFencePlanks >= 30 && CurrentComepletedFence == 10)
        {
            FenceParts[13].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[16]);

        }
        else if (_currentFencePlanks >= 32 && CurrentComepletedFence == 8)
        {
            FenceParts[14].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[17]);
        }
        else if (_currentFencePlanks >= 34 && CurrentComepletedFence == 6)
        {
            FenceParts[15].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[18]);

        }
        else if (_currentFencePlanks >= 36 && CurrentComepletedFence == 4)
        {
            FenceParts[16].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            offScreenArrow.RemoveIndicator(Indicators[19]);

        }
        else if (_currentFencePlanks >= 38 && CurrentComepletedFence == 2)
        {
            // The 19th step, reached with all 38 planks, finishes the fence stage: it saves
            // BoundryObjectives = 1, enables most of the objects Awake restores for that key, and
            // starts the fader and the night-to-day sequence.
            FenceParts[18].SetActive(true);
            CurrentComepletedFence = CurrentComepletedFence - 2;
            PlayerPrefs.SetInt("BoundryObjectives", 1);
            RealFenceAroundHut.SetActive(true);
            Raftobjectives.SetActive(true);
            BridgeObjectives.SetActive(true);
            Axe.SetActive(true);
            Protines.SetActive(true);

            DisableBridgeHurdle.SetActive(false);
            AllObjectives[2].SetActive(false);
            AllObjectives[3].SetActive(true);
            faderobject.SetActive(true);
            soundManager.SoundInstance.DaySound.SetActive(false);
            soundManager.SoundInstance.NightSound.SetActive(true);
            soundManager.SoundInstance.Sea.GetComponent<MeshRenderer>().material = soundManager.SoundInstance.dayMaterial;

            // EndNightFader hides BigFoot after 10.5 s, and StartDayFader then sets the day light
            // 5 s later, 15.5 s after this step.
            StartCoroutine(EndNightFader());
            StartCoroutine(PopUps());
            soundManager.SoundInstance.Start();
            offScreenArrow.RemoveIndicator(Indicators[20]);
        }

        // Called after the counter change so the pointer moves to the following step in the same
        // call.
        PartOfFence();

    }

    /// <summary>
    /// Indicator 21 added here is removed again in CreateRaft.
    /// </summary>
    public void RaftPointer()
    {

        offScreenArrow.AddIndicator(Indicators[21], 0);
        _RaftPointer.SetActive(true);
    }
    public void CreateRaft()
    {
        offScreenArrow.RemoveIndicator(Indicators[21]);
        Raft.SetActive(true);

    }

    public void BridgePointer()
    {

        bridgePointer.SetActive(true);
    }

    /// <summary>
    /// Bridge = 1 is read back in Awake to show the finished bridge on later loads.
    /// </summary>
    public void Bridgecomplete()
    {
        PlayerPrefs.SetInt("Bridge", 1);
        bridgeComplete.SetActive(true);
    }
    /// <summary>
    /// The light helpers differ only in the LightsPerLevel colour index: evening 3, almost night 4,
    /// night 0 and day 1, where DayTime also calls ResetBrightness(1f).
    /// </summary>
    void RealHutCompleteEveningmode()
    {
        LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[3]);
    }
    void AlmostNightTime()
    {
        LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[4]);
    }
    void NightTime()
    {
        LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[0]);
    }
    void DayTime()
    {
        LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[1]);
        LightsPerLevel.instanceOfLight.ResetBrightness(1f);
    }



    /// <summary>
    /// Chained with StartDayFader so that BigFoot disappears before the light changes.
    /// </summary>
    IEnumerator EndNightFader()
    {
        yield return new WaitForSeconds(10.5f);
        BigFoot.SetActive(false);
        StartCoroutine(StartDayFader());
    }

    IEnumerator StartDayFader()
    {
        yield return new WaitForSeconds(5f);
        DayTime();
    }
    /// <summary>
    /// Shows PopUpPanel 5.5 s after it starts; Start, HutItemsCompleteEnabled,
    /// FireGrassItemsComplete and the last fence step in CreateFence all queue it.
    /// </summary>
    IEnumerator PopUps()
    {
        yield return new WaitForSeconds(5.5f);
        PopUpPanel.SetActive(true);
        if (PlayerPrefs.GetInt("HutObjectives") == 0)
        {

        }
    }
    IEnumerator nextPop()
    {
        yield return new WaitForSeconds(2.5f);
        PopUpPanel.SetActive(false);
        AllObjectives[4].SetActive(false);

        AllObjectives[0].SetActive(true);
        // Invoke finds NextPop by name; it differs from this coroutine nextPop only in letter
        // case.
        Invoke("NextPop", 5f);
    }

    /// <summary>
    /// Acts only on the first stage: it hides the panel and runs nextPop, which after 2.5 s swaps
    /// objective 4 for objective 0 and reopens the panel through NextPop 5 s later. On later stages
    /// the call changes nothing.
    /// </summary>
    public void onOk()
    {
        if (PlayerPrefs.GetInt("HutObjectives") == 0)
        {
            PopUpPanel.SetActive(false);
            StartCoroutine(nextPop());
        }
    }
    void NextPop()

    {
        PopUpPanel.SetActive(true);
    }

    IEnumerator UIMainEnabler()
    {
        yield return new WaitForSeconds(3.5f);
        uioffOn.SetActive(true);
    }


    /// <summary>
    /// Ends the intro camera and reruns Start with introFinished set, which resets all counters and
    /// queues the UI and pop-up coroutines.
    /// </summary>
    public void PlayStartAgain()
    {
        introFinished = true;
        StartCam.SetActive(false);
        MainCam.SetActive(true);
        // Running Start again also repeats its stage and lighting branch, so the light for the
        // saved stage is applied a second time.
        Start();
    }

    /// <summary>
    /// A weaponCounter of 1 shows othersbtn, 2 shows it and switchbtn, and 0 or any other value
    /// hides both.
    /// </summary>
    public void enableBtn()
    {
        if (weaponCounter == 1)
        {
            othersbtn.SetActive(true);
        }
        else if (weaponCounter == 2)
        {
            othersbtn.SetActive(true);
            switchbtn.SetActive(true);
        }
        else
        {
            othersbtn.SetActive(false);
            switchbtn.SetActive(false);
        }
    }

    public void RemoveMessage()
    {
        message.gameObject.SetActive(false);
    }
    /// <summary>
    /// Adds gun indicator 22, which RemoveIndicatorOfGun removes, and destroys the PickUpGunText
    /// component after 5 s while leaving its GameObject in place.
    /// </summary>
    public void removePickUpText()
    {
        offScreenArrow.AddIndicator(Indicators[22],0);
        Destroy(PickUpGunText, 5f);
    }
    public void RemoveIndicatorOfGun()
    {
        offScreenArrow.RemoveIndicator(Indicators[22]);
    }


}
