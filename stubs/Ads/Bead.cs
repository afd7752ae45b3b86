// Stand-in for the Bead SDK (480 exit ad): shows nothing, prints what was asked.
using UnityEngine;

public class UnityBeadSDK
{
    public void initializeBead480AD(string appId)
    {
    }

    public void show480AD()
    {
        Engine.Print("[ad] Bead 480 ad");
    }
}
