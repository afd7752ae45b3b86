// Builds "GameScene" from the game's classes: the course (MapManager with the map parts from Resources), the runner
// (Player) and the rival, touch, chalk drawing and its gauge, the HUD, the stage banner and countdown, the clear and
// game-over messages, the result, the pause and the tutorial overlay. The map parts are blank but for the floor of
// the start and goal parts, the goal itself, which the game's code needs, and the characters hopping at the goal;
// `place` puts pickups and hazards.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class GameScene
{
    const float PartWidth = 133.35f;

    public static void Build()
    {
        Make.Managers();
        placeables.Clear();
        // The Player and Rival layers stop colliding with each other, so the runner and the rival
        // can pass through one another; Runner puts each body on its own layer.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Rival"));
        // The camera starts at x 130, y 27.5, which is the x where the first looping background
        // tiles are placed and the y of each area's backdrop tiles.
        Camera cam = Make.MainCamera(130, 27.5f);
        Transform ui = Make.Obj("UI", cam.transform, 0, 0, 5).transform;
        Fade fade = Make.Fade(cam.transform);

        // Runner has to come first because Course stores both the player and the rival; the map is
        // then handed back to the player.
        Player player = Runner(out Rival rival);
        MapManager map = Course(player, rival);
        player.MapManagerSc = map;

        // The gauge is built before LineDraw because the draw controller keeps it as line_gauge.
        LineGauge gauge = Gauge(ui, player);
        player.linegauge = gauge;
        player.linedraw = LineDraw(cam, gauge);

        // TouchAndMouse gets the map, the runner, the rival and the runner's object, and the
        // player keeps it in turn.
        TouchAndMouse touch = Make.Add<TouchAndMouse>("TouchAndMouse");
        touch.SCROLL_FLG = true;
        touch.MapManagerSc = map;
        touch.player = player;
        touch.rival = rival;
        touch.playerOb = player.gameObject;
        player.touchiandmouse = touch;
        // These buttons call TouchAndMouse handlers by method name. They share x 60 and are
        // stacked 10 apart, at y 32, 22 and 12.
        Make.Button("PauseButton", ui, 60, 32, touch, "PauseButtonClick", 6, 6);
        Make.Button("EraserButton", ui, 60, 22, touch, "ClickEraserBt", 6, 6);
        Make.Button("RestartButton", ui, 60, 12, touch, "ClickRestert", 6, 6);

        player.score = Make.Text("Score", ui, 40, 33, "0").gameObject.AddComponent<Score>();
        player.distance_text = Make.Text("Distance", ui, -10, 33);
        player.distance_sprite = Make.Sprite("DistanceLabel", ui, -20, 33, "menu_distance");

        // The result is made before the touch input, the player, the game-over message and the
        // clear message, which all hold a reference to it.
        Result result = Results(cam, player, fade);
        touch.result = result;
        player.result = result;
        touch.pause = Pausing(cam, fade);
        player.gameover_message = Make.Add<GameOverMessage>("GameOverMessage", ui);
        player.gameover_message.result = result;
        player.gameclear_message = Clear(ui, result);
        player.GoalEffect = Make.Add<GoalEffectManager>("GoalEffect", ui);
        Make.Add<ParticleSystem>("GoalParticle", player.GoalEffect.transform);
        player.tutorial = Tutorials(cam, player);
        Balloons(ui, player, rival);
        StartBanner(ui, player, rival);
        // Scenery must run after Course: its StartPart calls load "StageMapParts/…" paths that
        // Part registers only while Course runs.
        Scenery(player);
        Pieces(player);
    }

    static Player Runner(out Rival rival)
    {
        // When SELECT_AREA is 3, the runner starts on the river start part's raised floor.
        // Ground("StageMap0r") is 23, so y is 33. In any other area y is 10.
        float y = (PlayerPrefs.GetInt("SELECT_AREA") == 3 ? Ground("StageMap0r") : 0) + 10;
        Player player = Make.Add<Player>("Player", null, 145, y);
        GameObject go = player.gameObject;
        go.tag = "Player";
        go.layer = LayerMask.NameToLayer("Player");
        // The runner begins in the start state.
        player.PlayerState = Player.STATE_START;
        player.spriteAnimator = Body(go);
        player.mesh = go.AddComponent<MeshRenderer>();
        player.hitCapsuleCollider = go.AddComponent<CapsuleCollider>();
        player.hitSphereCollider = go.AddComponent<SphereCollider>();
        player.hitSphereCollider.radius = 2;
        // The dust and the foot trigger come from the same helpers that Runner uses again for the
        // rival.
        player.smoke = Dust(go.transform);
        // With player set and rival null, Foot marks this foot as the player's.
        player.foot = Foot(go.transform, player, null);
        player.ShieldOb = Make.Sprite("Shield", go.transform, 0, 0, "shield");
        player.ShieldPS = Make.Add<ParticleSystem>("ShieldParticle", go.transform);
        player.GlassSprite = Make.Sprite("Glass", go.transform, 0, 0, "item_lens");
        player.ParachuteSprite = Make.Sprite("Parachute", go.transform, 0, 7, "item_parachute");
        // The drill sits 11 units in front of the runner and gets its own tag, component and 4×4
        // box.
        player.DrillSprite = Make.Sprite("Drill", go.transform, 11, 0, "item_drill");
        player.DrillSprite.gameObject.tag = "PlayerDrill";
        player.DrillSprite.gameObject.AddComponent<PlayerDrill>();
        Make.Box(player.DrillSprite.gameObject, 4, 4, true);
        player.DrillRoboSprite = Make.Sprite("DrillRobo", go.transform, 11, 0, "item_drill_robo");
        // centerAnchor is a child of the camera, so it moves with the view rather than with the
        // runner.
        player.centerAnchor = Make.Obj("CenterAnchor", Camera.main.transform, 0, 0, 10);
        player.PlayerObject = Make.Obj("PlayerStart", null, 145, 0);

        // The magnet area is a separate root object at the runner's start position, not a child of
        // the runner. Its trigger sphere has a radius of 30.
        PlayerTracking magnet = Make.Add<PlayerTracking>("PlayerMagnetArea", null, 145, y);
        magnet.player = player;
        magnet.tag = "PlayerMagnetArea";
        SphereCollider area = magnet.gameObject.AddComponent<SphereCollider>();
        area.radius = 30;
        area.isTrigger = true;
        player.player_magnet_area = magnet;

        // The death and boss-lose animations are built as prefab templates. Unlike the runner's
        // own body, they turn Unity gravity back on after Body has switched it off.
        player.dead_anime = Make.Add<DeadAnime>("DeadAnime");
        Body(player.dead_anime.gameObject).GetComponent<Rigidbody>().useGravity = true;
        Engine.Prefab(player.dead_anime);
        player.bossLose_Anime = Make.Add<BossLoseAnime>("BossLoseAnime");
        Body(player.bossLose_Anime.gameObject).GetComponent<Rigidbody>().useGravity = true;
        Engine.Prefab(player.bossLose_Anime);
        player.itemChalkEffect = Engine.Prefab(Make.Add<ParticleSystem>("ItemChalkEffect").gameObject);

        // The rival starts 8 units behind the runner (x 137 against 145) at the same height.
        rival = Make.Add<Rival>("Rival", null, 137, y);
        rival.tag = "Rival";
        rival.gameObject.layer = LayerMask.NameToLayer("Rival");
        Body(rival.gameObject);
        // The rival's colliders are stored and read back through Make.Set and Make.Get by field
        // name. The capsule is then sized to radius 3 and height 13.
        Make.Set(rival, "mCapsuleCollider", rival.gameObject.AddComponent<CapsuleCollider>());
        Make.Get<CapsuleCollider>(rival, "mCapsuleCollider").radius = 3;
        Make.Get<CapsuleCollider>(rival, "mCapsuleCollider").height = 13;
        // A second 10×10×1 box is added to the rival and starts disabled.
        BoxCollider lose = rival.gameObject.AddComponent<BoxCollider>();
        lose.size = new Vector3(10, 10, 1);
        lose.enabled = false;
        Make.Set(rival, "mBoxCollider", lose);
        rival.smoke = Dust(rival.transform);
        // The rival's foot is not stored. Its null player sets PLAYER_FLG to false.
        Foot(rival.transform, null, rival);
        return player;
    }

    /// <summary>The sprite, animator and rigidbody of a runner; it falls by the game's own gravity.</summary>
    static tk2dSpriteAnimator Body(GameObject go)
    {
        // Body turns Unity gravity off and freezes rotation, so the body does not tip over on
        // collisions. Callers that want Unity gravity switch it on afterwards.
        go.AddComponent<tk2dSprite>();
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.freezeRotation = true;
        return go.AddComponent<tk2dSpriteAnimator>();
    }

    static Smoke Dust(Transform parent)
    {
        Smoke smoke = Make.Add<Smoke>("Smoke", parent, -2, -6);
        smoke.particle = smoke.gameObject.AddComponent<ParticleSystem>();
        return smoke;
    }

    static FootCollider Foot(Transform parent, Player player, Rival rival)
    {
        FootCollider foot = Make.Add<FootCollider>("Foot", parent, 0, -6);
        foot.player = player;
        foot.rival = rival;
        // PLAYER_FLG is derived only from whether a player was passed, so a null player marks the
        // foot as the rival's.
        foot.PLAYER_FLG = player != null;
        SphereCollider c = foot.gameObject.AddComponent<SphereCollider>();
        c.radius = 1.5f;
        c.isTrigger = true;
        return foot;
    }

    /// <summary>MapManager with its backgrounds; the start and goal parts have a floor, the goal parts their Goal.</summary>
    static MapManager Course(Player player, Rival rival)
    {
        MapManager map = Make.Add<MapManager>("MapManager");
        map.player = player;
        map.rival = rival;
        // The endless map root is placed at x 197.4.
        map.EndlessMap = Make.Obj("Map", null, 197.4f, 0);
        // Eight sprite collection prefabs are made, named map_collection_1 to map_collection_8,
        // one per area number.
        map.collectionData = Enumerable.Range(1, 8).Select(i => Engine.Prefab(Make.Add<tk2dSpriteCollectionData>("map_collection_" + i))).ToList();
        // The seven start parts get only a floor. The three goal parts also get a Goal and the
        // hopping characters.
        foreach (string start in new[] { "StageMap0", "StageMap0s", "StageMap0r", "StageMap0d", "StageMap0c", "StageMap0e", "StageMap0b" }) Part(start, false);
        foreach (string goal in new[] { "StageMapG", "StageMapGr", "StageMapGb" }) Part(goal, true);
        return map;
    }

    /// <summary>The top of the floor: the river's parts (…r) stand above the water, which carries back a runner below y 22.</summary>
    static float Ground(string part) { return part.EndsWith("r") ? 23 : 0; }

    static void Part(string name, bool goal)
    {
        MapParts part = Make.Add<MapParts>(name);
        // The floor sprite sits 5 below the floor top that Ground gives. That puts it at y 18 in a
        // river part, whose top is 23, and at −5 in every other part.
        tk2dSprite ground = Make.Sprite("Ground", part.transform, 0, Ground(name) - 5, "ground");
        ground.tag = "Floor";
        // The floor box is one part wide and 10 high, and is tagged Floor.
        Make.Box(ground.gameObject, PartWidth, 10);
        part.groundList.Add(ground);
        if (goal)
        {
            Make.Add<Goal>("Goal", part.transform, 0, 20);
            // The goal characters stand 6 above the floor top, so at y 29 in StageMapGr and at 6
            // in the other goal parts.
            GoalCharas(part.transform, Ground(name) + 6);
        }
        // Each part is registered under the same "StageMapParts/" path that the Resources.Load
        // calls in the scenery use.
        Engine.RegisterResource("StageMapParts/" + name, Engine.Prefab(part));
    }

    /// <summary>The characters waiting past the goal: GoalChara dresses seven of them as characters other than the runner
    /// and the rival, from textures named after the twelve characters' sprites ("chara_wagan1"), and each one hops.</summary>
    static void GoalCharas(Transform part, float y)
    {
        GoalChara charas = Make.Add<GoalChara>("GoalChara", part, 12, y);
        for (int i = 0; i < 7; i++)
        {
            // The seven hoppers are placed 8 apart, from x 0 to 48, relative to the GoalChara
            // object, which sits 12 past the part's origin. Each jumps with speed 30.
            GoleChara_Jump chara = Make.Sprite("GoalChara" + (i + 1), charas.transform, i * 8, 0, "chara").gameObject.AddComponent<GoleChara_Jump>();
            Make.Set(chara, "jumpSpeed", 30f);
            charas.charaobj.Add(chara.gameObject);
        }
        // The texture list is taken from the first twelve StatusTable entries; a shorter table
        // gives a shorter list. Each texture is named after the entry's animation with "1"
        // appended.
        Make.Set(charas, "charaList", CharaStatus.StatusTable.Take(12).Select(c => new Texture2D { name = c.animation + "1" }).ToList());
    }

    static LineGauge Gauge(Transform ui, Player player)
    {
        LineGauge gauge = Make.Add<LineGauge>("LineGauge", ui, -55, 33);
        gauge.player = player;
        gauge.gauge = Make.Add<tk2dClippedSprite>("Gauge", gauge.transform);
        gauge.gauge.SetSprite("gauge");
        gauge.gaugeEffect = Make.Add<ParticleSystem>("GaugeEffect", gauge.transform);
        gauge.gaugeScoreEffect1 = Make.Add<ParticleSystem>("GaugeScoreEffect1", gauge.transform);
        gauge.gaugeScoreEffect2 = Make.Add<ParticleSystem>("GaugeScoreEffect2", gauge.transform);
        gauge.gaugeScoreEffect3 = Make.Add<ParticleSystem>("GaugeScoreEffect3", gauge.transform);
        // Both the "few" and the "lost" chalk texts sit at the same spot.
        FewChalk few = Make.Add<FewChalk>("FewChalk", ui, -40, 26);
        few.lineGauge = gauge;
        few.fewText = Make.Sprite("FewChalkText", few.transform, 0, 0, "few_chalk");
        few.lostText = Make.Sprite("LostChalkText", few.transform, 0, 0, "lost_chalk");
        gauge.fewChalk = few;
        return gauge;
    }

    static LineDrawController LineDraw(Camera cam, LineGauge gauge)
    {
        LineDrawController draw = Make.Add<LineDrawController>("LineDraw");
        // The controller is given itself as lineDraw.
        draw.lineDraw = draw;
        draw.line_gauge = gauge;
        draw.ParentObject = Make.Obj("Lines");
        // The line border is a child of the camera, 27.5 above its centre.
        draw.lineBorder = Make.Obj("LineBorder", cam.transform, 0, 27.5f, 10);
        DrawLineObject line = Make.Add<DrawLineObject>("DrawLine");
        // Each drawn chalk segment is copied from this tagged template, which has a 1×1 box. It is
        // kept as a prefab in DrawLine.
        line.tag = "Line";
        line.sprite = line.gameObject.AddComponent<tk2dSprite>();
        line.sprite.SetSprite("chalk_line");
        Make.Box(line.gameObject, 1, 1);
        draw.DrawLine = Engine.Prefab(line);
        return draw;
    }

    static GameClear Clear(Transform ui, Result result)
    {
        GameClear clear = Make.Add<GameClear>("GameClear", ui, 0, 10);
        clear.result = result;
        clear.ps = Make.Add<ParticleSystem>("GameClearParticle", clear.transform);
        // time_result is set to 2 seconds.
        clear.time_result = 2f;
        string[] letters = { "g", "o", "a", "l" };
        // The four letters g, o, a, l are placed at x −15, −5, 5 and 15. They are numbered 1 to 4,
        // get goalTime 0, 0.2, 0.4 and 0.6, and are stored in the fields goalDate_g to goalDate_l
        // by name.
        for (int i = 0; i < 4; i++)
        {
            GameClearDate letter = Make.Sprite("Goal_" + letters[i], clear.transform, -15 + i * 10, 0, "goal_" + letters[i]).gameObject.AddComponent<GameClearDate>();
            letter.goalParticle = Make.Add<ParticleSystem>("GoalLetterParticle", letter.transform);
            letter.No = i + 1;
            letter.goalTime = 0.2f * i;
            Make.Set(clear, "goalDate_" + letters[i], letter);
        }
        return clear;
    }

    static void Balloons(Transform ui, Player player, Rival rival)
    {
        PlayerBalloon up = Make.Add<PlayerBalloon>("PlayerBalloon", ui, 0, 30);
        up.player = player;
        // The balloon's ground and sky markers are children of the camera, 37.5 below and 37.5
        // above its centre.
        up.GroundPosition = Make.Obj("BalloonGround", Camera.main.transform, 0, -37.5f);
        up.SkyPosition = Make.Obj("BalloonSky", Camera.main.transform, 0, 37.5f);
        up.Frame = Make.Sprite("PlayerBalloonFrame", up.transform, 0, 0, "balloon").gameObject;
        up.spriteAnimator = Make.Sprite("PlayerBalloonChara", up.Frame.transform, 0, 0).gameObject.AddComponent<tk2dSpriteAnimator>();
        up.height_text = Make.Text("PlayerBalloonHeight", up.Frame.transform, 0, -4);

        RivalBalloon balloon = Make.Add<RivalBalloon>("RivalBalloon", ui, 0, 20);
        balloon.player = player;
        balloon.rival = rival;
        // The rival frame that shows a lead sits at +55, and the one that shows a gap behind sits
        // at −55.
        balloon.frontFrame = Make.Sprite("RivalFrontFrame", balloon.transform, 55, 0, "rival_front").gameObject;
        balloon.backFrame = Make.Sprite("RivalBackFrame", balloon.transform, -55, 0, "rival_back").gameObject;
        balloon.frontDistanceText = Make.Text("RivalFrontDistance", balloon.frontFrame.transform, 0, 0);
        balloon.backDistanceText = Make.Text("RivalBackDistance", balloon.backFrame.transform, 0, 0);
        RivalText text = Make.Add<RivalText>("RivalText", ui, 0, 26);
        text.frame = Make.Sprite("RivalTextFrame", text.transform, 0, 0, "rival_text").gameObject;
    }

    /// <summary>The stage banner and the 3-2-1 countdown, whose frames the host prints as they change.</summary>
    static void StartBanner(Transform ui, Player player, Rival rival)
    {
        StartSignal signal = Make.Add<StartSignal>("StartSignal", ui, 0, 0);
        signal.player = player;
        signal.rival = rival;
        // The countdown sprite starts with no sprite name; its animator sets the frames.
        tk2dSprite number = Make.Sprite("CountDown", signal.transform, 0, 0, "");
        signal.numberSprite = number.gameObject.AddComponent<tk2dSpriteAnimator>();
        // The library is created on the same object and assigned in one step. Two clips, "start"
        // and "start_english", get the same four frames at 1.1 fps and play once, so 4 frames take
        // about 3.6 seconds.
        tk2dSpriteAnimation clips = signal.numberSprite.Library = number.gameObject.AddComponent<tk2dSpriteAnimation>();
        foreach (string clip in new[] { "start", "start_english" })
            clips.clips.Add(new tk2dSpriteAnimationClip { name = clip, frames = new[] { "count_3", "count_2", "count_1", "count_start" }, fps = 1.1f, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once });
        Host.Watch(number);

        DispStage banner = Make.Add<DispStage>("DispStage", ui, 0, 0);
        banner.startSignal = signal;
        banner.areaFrame = Make.Sprite("AreaFrame", banner.transform, -20, 10, "area_frame").gameObject;
        // The area name sprites are numbered 1 to 8 and all sit at the area frame's centre.
        banner.areaList = Enumerable.Range(1, 8).Select(i => Make.Sprite("AreaName" + i, banner.areaFrame.transform, 0, 0, "area_" + i).gameObject).ToArray();
        banner.stageFrame = Make.Sprite("StageFrame", banner.transform, 20, 10, "stage_frame").gameObject;
        banner.stageObject = Make.Obj("StageNumber", banner.stageFrame.transform);
        banner.stageText = Make.Text("StageText", banner.stageObject.transform, 0, 0);
        banner.endlessObject = Make.Sprite("EndlessMark", banner.stageFrame.transform, 0, 0, "endless").gameObject;
        banner.bonusObject = Make.Sprite("BonusMark", banner.stageFrame.transform, 0, 0, "bonus").gameObject;
        banner.areaAnchor = Make.Obj("AreaAnchor", ui, -45, 26);
        banner.stageAnchor = Make.Obj("StageAnchor", ui, -30, 26);
        banner.menuFrame = Make.Obj("MenuFrame", ui);
    }
}
