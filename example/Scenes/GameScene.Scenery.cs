// GameScene, part: each area's backdrop and effects, as the scene and the map parts held them. The scene holds the
// sky and its time-of-day objects, BackGroundScroll with a backdrop prefab per area (parallax tiles with apple trees),
// the plain looping layers, the spawners that keep to their own areas (clouds 1/3/6, bats 4, fish 8), the sea light
// and the per-area objects. An area's start part holds the effect that leaves the part to last the whole run: the snow
// (StageMap0s), the river (StageMap0r) and the cave darkness (StageMap0d). Sprites are blank placeholder names.
using System.Linq;
using UnityEngine;

static partial class GameScene
{
    static void Scenery(Player player)
    {
        Transform cam = Camera.main.transform;
        SpriteRenderer back = Make.Add<SpriteRenderer>("Sky", cam, 0, 0, 100);
        Sky sky = back.gameObject.AddComponent<Sky>();
        sky.skyList = new[] { back };
        sky.blue = Art("sky_blue");
        sky.orange = Art("sky_orange");
        sky.black = Art("sky_black");
        foreach (string time in new[] { "noon", "evening", "night" })
            Make.Set(Make.Sprite("TimeZone_" + time, cam, 0, 25, "sky_" + time).gameObject.AddComponent<TimeZoneObject>(), time, true);

        BackGroundScroll scroll = Make.Add<BackGroundScroll>("BackGroundScroll", null, 0, 0, 50);
        scroll.Map_Back = Make.Add<SpriteRenderer>("MapBack", cam, 0, 0, 90);
        scroll.Map4_Sprite = Art("backGround_map4");
        scroll.Map7_Sprite = Art("backGround_map7");
        for (int area = 1; area <= 8; area++) Make.Set(scroll, "Map" + area, Backdrop(area));
        for (int i = 0; i < 3; i++)
        {
            BackGround layer = Make.Sprite("BackGroundTile", null, 130 + i * 113.6f, 10, "background").gameObject.AddComponent<BackGround>();
            layer.camera_object = cam.gameObject;
            layer.player = player;
            BackGroundMove drift = Make.Sprite("BackGroundMoveTile", null, 130 + i * 113.6f, 45, "background_move").gameObject.AddComponent<BackGroundMove>();
            drift.camera_object = cam.gameObject;
            drift.player = player;
            drift.ComMove = true;
        }

        CloudManager clouds = Make.Add<CloudManager>("CloudManager", cam, 80, 0);
        clouds.player = player;
        clouds.parent = Make.Obj("Clouds", null, 0, 0, 40);
        clouds.cloud = new[] { Engine.Prefab(Cloud(null, 0, 0, 0)) };
        Cloud(clouds.parent.transform, 130, 52, 1);
        Make.Set(clouds, "beforeCloud", Cloud(clouds.parent.transform, 180, 56, 2));
        BatManager bats = Make.Add<BatManager>("BatManager", cam, 80, 0);
        bats.player = player;
        bats.parent = Make.Obj("BatParent", null, 0, 0, 40);
        bats.bats = new[] { Flock<Bats, Bat>("Bats", "bat") };
        FishManager fish = Make.Add<FishManager>("FishManager", cam, 80, 0);
        fish.player = player;
        fish.parent = Make.Obj("FishParent", null, 0, 0, 40);
        fish.schoolFish = new[] { Flock<SchoolFish, Fish>("SchoolFish", "fish") };
        tk2dSprite light = Make.Sprite("SeaLight", cam, 0, 20, "sea_light");
        light.gameObject.AddComponent<SeaLight>().light = light;
        foreach (string area in new[] { "forest", "river", "snow", "cave", "town", "endless", "bonus" })
            Make.Set(Make.Sprite("AreaObject_" + area, cam, 0, -20, "area_" + area).gameObject.AddComponent<AreaObject>(), area, true);

        Make.Add<ParticleSystem>("Snow", StartPart("StageMap0s"), -67.4f, 30).gameObject.AddComponent<Snow>();
        River river = Make.Add<River>("River", StartPart("StageMap0r"));
        river.river1 = Make.Obj("RiverWater", river.transform, 0, 16);
        river.river2 = Make.Obj("RiverBed", river.transform, 0, 8);
        river.riverOb1 = Make.Sprite("river", river.river1.transform, 0, 0, "river_water").gameObject;
        river.riverOb1.AddComponent<RiverObject>();
        river.riverOb2 = Make.Sprite("river", river.river2.transform, 0, 0, "river_bed").gameObject;
        river.riverOb2.AddComponent<RiverObject2>();
        DarkArea dark = Make.Add<DarkArea>("DarkArea", StartPart("StageMap0d"));
        dark.sprite = dark.gameObject.AddComponent<SpriteRenderer>();
        dark.gameObject.SetActive(false);
        Make.Add<DarkAreaSet>("DarkAreaSet", dark.transform.parent).DarkAreaOb = dark.gameObject;
        foreach (string part in new[] { "StageMap0s", "StageMap0r", "StageMap0d" }) Engine.Prefab(Resources.Load("StageMapParts/" + part));
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    static Transform StartPart(string name) { return ((Component)Resources.Load("StageMapParts/" + name)).transform; }

    /// <summary>An area's backdrop prefab: four screen-wide parallax tiles that wrap ahead, each with an apple tree.</summary>
    static GameObject Backdrop(int area)
    {
        GameObject map = Make.Obj("Map" + area);
        for (int i = 0; i < 4; i++)
        {
            BGMultipleScroll tile = Make.Sprite("BackTile", map.transform, 130 + i * PartWidth, 27.5f, "map_" + area + "_back").gameObject.AddComponent<BGMultipleScroll>();
            tile.appleTree = Make.Sprite("AppleTree", tile.transform, 30, -20, "apple_tree").gameObject.AddComponent<AppleTree>();
            tile.appleTree.appleList = Enumerable.Range(0, 3).Select(j => Make.Sprite("Apple", tile.appleTree.transform, j * 3 - 3, 5, "apple").gameObject).ToArray();
        }
        return Engine.Prefab(map);
    }

    static Cloud Cloud(Transform parent, float x, float y, int defaultNum)
    {
        tk2dSprite sprite = Make.Sprite("Cloud", parent, x, y, "cloud1");
        Cloud cloud = sprite.gameObject.AddComponent<Cloud>();
        cloud.sprite = sprite;
        Make.Set(cloud, "defaultFlg", defaultNum > 0);
        Make.Set(cloud, "defaultNum", defaultNum);
        return cloud;
    }

    /// <summary>A prefab of a flock that drifts and bobs, each of its members bobbing on its own.</summary>
    static T Flock<T, TOne>(string name, string sprite) where T : Component where TOne : Component
    {
        T flock = Make.Add<T>(name);
        for (int i = 0; i < 3; i++) Make.Sprite(sprite, flock.transform, i * 4, i % 2 * 3).gameObject.AddComponent<TOne>();
        return Engine.Prefab(flock);
    }
}
