// GameScene, part: each area's backdrop and effects, as the scene and the map parts held them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class GameScene
{
    static void Scenery(Player player)
    {
    }
}
