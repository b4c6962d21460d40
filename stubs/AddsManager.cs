// Stand-in for the game's ad and in-app-purchase manager; the ad network and the store are not
// rebuilt. No ad is shown unless a test's own call makes a rewarded ad ready, and every purchase
// answers unpaid and unlocks nothing.
using UnityEngine;

public class AddsManager : MonoBehaviour
{
    public enum Account { VelvoRix, CalnoNix, Telvedex, dalvorix }

    public static AddsManager Instance;
    public Account currentAccount;
    bool rewardedAdReady;

    void Awake()
    {
        Instance = this;
    }

    internal void MakeRewardedAdReady()
    {
        rewardedAdReady = true;
    }

    public bool ShowRewardedAd(string placement, int reward)
    {
        bool shown = rewardedAdReady;
        rewardedAdReady = false;
        Debug.Log("rewarded ad " + placement + (shown ? " shown" : ": none to show"));
        return shown;
    }

    public void Exit()
    {
        Debug.Log("exit ad: none shown");
    }

    public void MoreGames()
    {
        Debug.Log("more games ad: none shown");
    }

    public void InappPurchase(string sku)
    {
        Debug.Log("purchase " + sku + ": unpaid");
    }
}
