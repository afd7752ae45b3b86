using System.Collections.Generic;
using UnityEngine;

static class GameScene
{
    public static readonly List<string> Placeables = new List<string>();

    public static void Build()
    {
        Make.Managers();
        Make.MainCamera(0, 0);
    }

    public static GameObject Place(string name, float x, float y) { return null; }
}
