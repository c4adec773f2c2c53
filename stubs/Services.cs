// Stand-ins for the ad service (AdsManager) and the store (InappPurchases). No ad is shown: each
// call prints "ad: " and its name. Nothing can be bought: the store only holds its purchase buttons,
// and nothing here sets the "removeads" pref.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowUnityAdmobsatartapp() { Show(); }
    public void ShowStartappSplash() { Show(); }
    public void ShowBannerAtTop() { Show(); }
    public void ShowUnityHeyzappAdmobstartapp() { Show(); }
    public void HideBanner() { Show(); }

    static void Show([CallerMemberName] string name = null)
    {
        Console.WriteLine("ad: " + name);
    }
}

public class InappPurchases : MonoBehaviour
{
    public GameObject[] inapp;
}
