// Stand-in for the Fello ad SDK's FelloAd component: shows nothing, prints whether its ads were switched on or off.
using UnityEngine;

public class FelloAd : MonoBehaviour
{
    public void SetAdEnabled(bool enabled)
    {
        Engine.Print("[ad] Fello ads " + (enabled ? "on" : "off"));
    }

    public void SetNotificationsEnabled(bool enabled)
    {
    }
}
