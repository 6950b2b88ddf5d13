// Stand-in for the rewarded ad service: Load marks a placement loaded; ShowAd plays a loaded ad
// to a completed view and uses the load up, else reports that it failed to load. No ad network is
// reached. The game reaches these types through both namespaces below.
using System.Collections.Generic;
using UnityEngine;

namespace OPAds
{
    public class AdResult
    {
        public bool IsCompletedView;
    }
}

namespace PeldaTro
{
    public delegate void AdCompleted(AdNetwork network, AdPlacement placement, OPAds.AdResult result);

    public delegate void AdFailedToLoad(AdNetwork network, AdPlacement placement);
}

public enum AdPlacement
{
    Revive,
    GameOver
}

public enum AdNetwork
{
    Admob
}

public class AdListenerContainer
{
    public PeldaTro.AdCompleted OnAdCompleted;
    public PeldaTro.AdFailedToLoad OnAdFailedToLoad;
}

public class AdsController
{
    private readonly HashSet<AdPlacement> Loaded = new HashSet<AdPlacement>();

    public static AdsController Instance { get; internal set; } = new AdsController();

    public void Load(AdPlacement placement, AdListenerContainer listener)
    {
        Loaded.Add(placement);
        Engine.Print("Ads: " + placement + " loaded");
    }

    public void ShowAd(AdPlacement placement, AdListenerContainer listener)
    {
        ShowAd(placement, AdNetwork.Admob, listener);
    }

    public void ShowAd(AdPlacement placement, AdNetwork network, AdListenerContainer listener)
    {
        if (Loaded.Remove(placement))
        {
            Engine.Print("Ads: " + placement + " played to the end");
            if (listener.OnAdCompleted != null)
                listener.OnAdCompleted(network, placement, new OPAds.AdResult { IsCompletedView = true });
        }
        else
        {
            Engine.Print("Ads: " + placement + " failed to load");
            if (listener.OnAdFailedToLoad != null)
                listener.OnAdFailedToLoad(network, placement);
        }
    }
}
