// Builds "TimeTest", the game's check of network time: the TimeTest with the text it writes the time to.
using UnityEngine;

static class TimeTestScene
{
    public static void Build()
    {
        Make.MainCamera(0, 0);
        Make.Add<TimeTest>("TimeTest").text = Make.Text("TimeText", null, 0, 0);
    }
}
