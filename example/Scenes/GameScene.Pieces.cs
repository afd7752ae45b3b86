// GameScene, part: the pickups, gimmicks and hazards that `place` copies into the running course (the blank map parts
// lack them), each built as its prefab was: the game's component, sprite, collider, tag and the children its code finds.
// A copy goes under the map part nearest that point, as the parts held them (and under the name they gave it): the
// code of several (Arrow, ArrowHae, Eraser, BubbleSc, CharacterSmall, EnemyAttack and its magic; BigRock and Icicle
// one level down) takes the player from the MapParts above.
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
        if (!placeables.TryGetValue(name, out prefab)) return null;
        GameObject copy = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), prefab.transform.rotation);
        copy.name = prefab.name;
        MapParts part = Object.FindObjectsOfType(typeof(MapParts)).Cast<MapParts>().OrderBy(p => Mathf.Abs(p.transform.position.x - x)).FirstOrDefault();
        if (part != null) copy.transform.parent = part.transform;
        return copy;
    }

    /// <summary>The templates, and what the stars need on the player's side: their effect's goal by the score, the lens
    /// shown while the lens lasts as the "GlassArea" (Define's PLAYER_GLASS_AREA), and a body of its own for it and for
    /// the magnet area, as a trigger meets the stars' trigger only then (neither has one).</summary>
    static void Pieces(Player player)
    {
        Make.Obj("StarPosition", player.score.transform);
        Kinematic(player.player_magnet_area.gameObject);
        SphereCollider lens = player.GlassSprite.gameObject.AddComponent<SphereCollider>();
        lens.tag = "GlassArea";
        lens.radius = 20;
        lens.isTrigger = true;
        Kinematic(lens.gameObject);

        MoveStarParticle fly = Make.Add<MoveStarParticle>("MoveStarParticle");
        fly.particle = fly.gameObject.AddComponent<ParticleSystem>();
        fly.gameObject.AddComponent<MeshRenderer>();
        Engine.Prefab(fly);
        Star star = Piece<Star>("Star", "point00", 4, 4);
        star.move_star_particle = star.move_star_particle_glass = fly;
        BigStar big = Piece<BigStar>("BigStar", "point04", 8, 8);
        big.move_star_particle = big.move_star_particle_glass = fly;

        Piece<Chalk>("Chalk", "item_chalk", 6, 6);
        Piece<Magnet>("Magnet", "item_magnet", 6, 6);
        Piece<Small>("Small", "item_small", 6, 6);
        Piece<Glass>("Glass", "item_lens", 6, 6);
        Piece<Parachute>("Parachute", "item_parachute", 6, 6);
        Piece<Drill>("Drill", "item_drill", 6, 6);
        Piece<SpeedUp>("SpeedUp", "item_speedup", 6, 6);
        Piece<Trampoline>("Trampoline", "trampoline", 10, 2);
        Airplane plane = Piece<Airplane>("Airplane", "airplane", 10, 4);
        plane.particleOb = Make.Add<ParticleSystem>("AirplaneTrail", plane.transform, -5, 0);
        Piece<Cannon>("Cannon", "cannon", 8, 8).transform.rotation = Quaternion.Euler(0, 0, 45);

        Piece<BreakBlock>("BreakBlock", "break_block", 10, 30, false, "Block");
        BreakBlock ice = Piece<IceBlock>("IceBlock", "ice_block", 30, 6, false).gameObject.AddComponent<BreakBlock>();
        foreach (BreakBlock block in new[] { placeables["BreakBlock"].GetComponent<BreakBlock>(), ice })
        {
            block.sprite = block.GetComponent<tk2dSprite>();
            Make.Add<ParticleSystem>("breakEffect", block.transform).gameObject.AddComponent<BrokenSmoke_CJ>();
        }
        GameObject bubble = Piece<BubbleSc>("Bubble", "bubble", 0, 0).gameObject;
        bubble.AddComponent<SphereCollider>().radius = 5;
        Rigidbody floats = bubble.AddComponent<Rigidbody>();
        floats.useGravity = false;
        floats.drag = 1;

        Piece<Needle>("Needle", "needle", 6, 4, false);
        Piece<EnemyMove>("Enemy", "enemy", 6, 6, false).gameObject.AddComponent<Rigidbody>().freezeRotation = true;
        Arrow arrow = Piece<Arrow>("Arrow", "arrow", 8, 2);
        arrow.gameObject.AddComponent<Rigidbody>().useGravity = false;
        arrow.TrailOb = Make.Add<ParticleSystem>("ArrowTrail", arrow.transform, 4, 0).gameObject;
        arrow.TrailOb.SetActive(false);
        Faller<BigRock>("BigRock", 12);
        Icicle icicle = Faller<Icicle>("Icicle", 5);
        icicle.lcicleOb = icicle.transform.parent.gameObject;
        Eraser eraser = Piece<Eraser>("Eraser", null, 12, 8);
        Make.Sprite("EraserMesh", eraser.transform, 0, 0, "eraser");
        eraser.gameObject.AddComponent<Rigidbody>().useGravity = false;

        Piece<Trampoline_Map>("TrampolineMap", "trampoline_map", 10, 2).gameObject.AddComponent<tk2dSpriteAnimator>().defaultClip = "trampoline_map";
        Piece<Trampoline_Albelio>("TrampolineAlbelio", "Jump0", 10, 2);
        Piece<CharacterSmall>("CharacterSmall", null, 0, 0);
        Piece<MarutaObj>("Maruta", "maruta", 16, 4, false);
        ArrowFiger finger = Piece<ArrowFiger>("ArrowFiger", "arrow", 8, 2);
        finger.gameObject.AddComponent<tk2dSpriteAnimator>();
        finger.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Make.Set(finger, "SPEED", 1f);
        Piece<RivalAction>("RivalAction", null, 4, 30).Move = new Vector2(30, 60);
        MagicObj magic = Make.Sprite("Magic", null, 0, 0, "magic").gameObject.AddComponent<MagicObj>();
        SphereCollider ball = magic.gameObject.AddComponent<SphereCollider>();
        ball.radius = 2;
        ball.isTrigger = true;
        Kinematic(magic.gameObject);
        Make.Set(magic, "attackEffect", Engine.Prefab(Make.Add<ParticleSystem>("MagicEffect").gameObject));
        Make.Set(magic, "aroundEffect", Engine.Prefab(Make.Add<ParticleSystem>("MagicAround").gameObject));
        Make.Set(magic, "knockBackPower", 60f);
        Piece<EnemyAttack>("EnemyAttack", "enemy_attack", 0, 0).magic = Engine.Prefab(magic.gameObject);
        // The tutorial's arrows lie still until its arrow page adds ArrowHae to them, found by these names.
        for (int i = 1; i <= 2; i++) Piece<Rigidbody>("ArrowHae" + i, "arrow", 8, 2).useGravity = false;

        foreach (GameObject go in placeables.Values) Engine.Prefab(go);
    }

    /// <summary>A template: the game's component on a sprite with a box collider, tagged as the code compares.</summary>
    static T Piece<T>(string name, string sprite, float w, float h, bool trigger = true, string tag = null) where T : Component
    {
        GameObject go = sprite != null ? Make.Sprite(name, null, 0, 0, sprite).gameObject : Make.Obj(name);
        go.tag = tag ?? name;
        if (w > 0) Make.Box(go, w, h, trigger);
        placeables[name] = go;
        return go.AddComponent<T>();
    }

    /// <summary>A rock or icicle: a solid body that the code drops and stops, with the code on a trigger child.</summary>
    static T Faller<T>(string name, float w) where T : Component
    {
        Rigidbody body = Piece<Rigidbody>(name, name.ToLower(), w, w * 1.5f, false);
        body.useGravity = false;
        body.freezeRotation = true;
        GameObject hit = Make.Obj(name + "Hit", body.transform);
        hit.tag = name;
        Make.Box(hit, w + 0.5f, w * 1.5f + 0.5f, true);
        return hit.AddComponent<T>();
    }

    static void Kinematic(GameObject go) { go.AddComponent<Rigidbody>().isKinematic = true; }
}
