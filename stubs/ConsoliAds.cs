// Stand-in for the ConsoliAds ad network, written for this project: it shows nothing and only reports
// which interstitial placement the game asked for.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int placement) => Host.Show("interstitial " + placement);
}
