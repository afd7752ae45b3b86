// Stand-in for the AdColony video SDK: no video is ever available, no callback fires, no currency is paid.
using System;
using UnityEngine;

public static class AdColony
{
    public static Action<bool, string> OnAdAvailabilityChange;
    public static Action<bool, string, int> OnV4VCResult;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return false;
    }

    public static bool ShowV4VC(bool popup, string zoneId)
    {
        Engine.Print("[ad] AdColony video " + zoneId + ": none available");
        return false;
    }
}
