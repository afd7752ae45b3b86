using UnityEngine;

static class StageSelectScene
{
    public static void Build()
    {
        Make.Managers();
        Make.MainCamera(0, 0);
    }
}
