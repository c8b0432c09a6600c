// Stand-in for the AdMob ad service's manager: it shows no ad; it prints each interstitial that
// the game asks for and counts it.
using UnityEngine;

public class AdMob_Manager
{
    public static readonly AdMob_Manager Instance = new AdMob_Manager();

    public int interstitialsAsked;

    public void showInterstitial(bool value)
    {
        interstitialsAsked++;
        Debug.Log("AdMob: an interstitial was asked for");
    }
}
