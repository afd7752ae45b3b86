using UnityEngine;

static class CharaSelectScene
{
    public static void Build()
    {
        Make.Managers();
        Make.MainCamera(0, 0);
    }
}
