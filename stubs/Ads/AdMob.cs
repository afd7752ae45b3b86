// Stand-in for AdMob as wrapped by Stan's Android Native plugin (AndroidAdMobController and its banners):
// no ad ever loads; it shows nothing and prints what was asked to be shown.
using UnityEngine;

public enum GADBannerSize
{
    BANNER
}

public class AndroidAdMobController
{
    public static readonly AndroidAdMobController instance = new AndroidAdMobController();

    string bannerUnitId;
    string interstitialUnitId;
    int lastBannerId;

    public void Init(string adUnitId)
    {
        bannerUnitId = adUnitId;
    }

    /// <summary>
    /// Empty here, so the flag is dropped; the plugin passes it on to the ad requests it makes.
    /// </summary>
    public void TagForChildDirectedTreatment(bool tag)
    {
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        return new GoogleMobileAdBanner(++lastBannerId, bannerUnitId, anchor, size);
    }

    public void DestroyBanner(int id)
    {
        Engine.Print("[ad] AdMob banner " + id + " destroyed");
    }

    public void SetInterstisialsUnitID(string adUnitId)
    {
        interstitialUnitId = adUnitId;
    }

    public void StartInterstitialAd()
    {
    }

    public void ShowInterstitialAd()
    {
        Engine.Print("[ad] AdMob interstitial " + interstitialUnitId);
    }
}

public class GoogleMobileAdBanner
{
    readonly int bannerId;
    readonly string unitId;
    readonly TextAnchor anchor;
    readonly GADBannerSize size;
    bool visible;

    internal GoogleMobileAdBanner(int id, string unitId, TextAnchor anchor, GADBannerSize size)
    {
        bannerId = id;
        this.unitId = unitId;
        this.anchor = anchor;
        this.size = size;
    }

    public int id
    {
        get { return bannerId; }
    }

    public bool ShowOnLoad { get; set; } = true;

    public void Show()
    {
        if (visible)
        {
            return;
        }
        visible = true;
        Engine.Print("[ad] AdMob banner " + bannerId + " " + unitId + " (" + size + " " + anchor + ") shown");
    }

    public void Hide()
    {
        if (!visible)
        {
            return;
        }
        visible = false;
        Engine.Print("[ad] AdMob banner " + bannerId + " hidden");
    }

    public void Refresh()
    {
        Engine.Print("[ad] AdMob banner " + bannerId + " refresh");
    }
}

// Components of the plugin that AdManager only declares fields of.
public class AndroidAdMobBanner : MonoBehaviour
{
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
}

public class AdMobManager : MonoBehaviour
{
}
