// Stand-in for the i-mobile ad SDK (IMobileSdkAdsUnityPlugin): shows nothing, prints what was asked to be shown.
using System.Collections.Generic;
using UnityEngine;

public class IMobileSdkAdsUnityPlugin
{
    public enum AdType { Banner }
    public enum AdAlignPosition { Left, Center, Right }
    public enum AdValignPosition { Top }

    static int lastViewId;
    static readonly Dictionary<int, bool> visible = new Dictionary<int, bool>();

    public static void register(string publisherId, string mediaId, string spotId)
    {
    }

    public static void registerInline(string publisherId, string mediaId, string spotId)
    {
    }

    public static void registerFullScreen(string publisherId, string mediaId, string spotId)
    {
    }

    /// <summary>
    /// Empty here, so nothing is fetched for the spot; the i-mobile SDK starts loading its ads
    /// there.
    /// </summary>
    public static void start(string spotId)
    {
    }

    public static void addObserver(string gameObjectName)
    {
    }

    public static void show(string spotId)
    {
        Engine.Print("[ad] i-mobile spot " + spotId);
    }

    public static int show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign, bool sizeAdjust)
    {
        int viewId = ++lastViewId;
        visible[viewId] = true;
        Engine.Print("[ad] i-mobile " + type + " spot " + spotId + " (" + align + " " + valign + ") as view " + viewId);
        return viewId;
    }

    public static void setVisibility(int viewId, bool show)
    {
        bool was;
        visible.TryGetValue(viewId, out was);
        if (was == show)
        {
            return;
        }
        visible[viewId] = show;
        Engine.Print("[ad] i-mobile view " + viewId + (show ? " shown" : " hidden"));
    }
}

public class IMobileIconParams
{
}
