// A plain stand-in for the DorbeVan ad SDK, not the SDK itself: no ad network is reached,
// a banner only writes where it would show, and no rewarded ad can be watched.
using UnityEngine;

public static class DorbeVan
{
    public enum TeldetixAdPostion { BannerBottom, BottomCenter, Bottom, BannerMiddle, TopCenter }

    public static void ShowAddBanner(TeldetixAdPostion position) => Engine.Show("ad banner at " + position);
}

// The rewarded-ad lock on an item: it would go once a rewarded ad was watched to the end.
// This stand-in has no ads, so it never unlocks.
public class RewardedButton : MonoBehaviour { }
