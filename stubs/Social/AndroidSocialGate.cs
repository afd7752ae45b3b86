// Stand-in for Stan's Android Native share intent (AndroidSocialGate): prints what would be shared.
using UnityEngine;

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, string subject)
    {
        Engine.Print("[share] " + caption + ": " + message);
    }
}
