// Stand-in for the ad service, not an ad network: it shows no ad. An ad is reported available
// unless adsAvailable is turned off, and ShowAd answers as when the player watched it to its end.
using System;

public class AdsManager
{
    public enum AdType { REWARDED_VIDEO, INTERSTATIAL }

    public bool adsAvailable = true;

    public bool IsAdAvailable(AdType type)
    {
        return adsAvailable;
    }

    public void ShowAd(AdType type, Action<bool> callback)
    {
        callback(true);
    }
}
