// GameScene, part: the pickups and hazards that `place` copies into the running course (the blank map parts lack them).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class GameScene
{
    static readonly Dictionary<string, GameObject> placeables = new Dictionary<string, GameObject>();
    public static IEnumerable<string> Placeables { get { return placeables.Keys; } }

    public static GameObject Place(string name, float x, float y)
    {
        GameObject prefab;
        return placeables.TryGetValue(name, out prefab) ? (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity) : null;
    }

    static void Pieces()
    {
        placeables.Clear();
    }
}
