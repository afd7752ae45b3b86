// Builds "StageSelect" from the game's classes: StageSelect with the world map (SelectWorld: six AreaChecks on the
// AreaRoot path, the Endless and Bonus warps, the walking SelectChara, BonusTime, EndlessHighScore, SelectTeleport),
// one SelectArea per area with five StageChecks, the stage panel (AreaData), the dialogs, the debug buttons and the fade.
// The tap buttons of a map sit under its inBt, which the game hides while input is blocked.
using UnityEngine;

static class StageSelectScene
{
    /// <summary>
    /// These are the six world-map area spots. They step 20 in x from −50 to 50, and y alternates
    /// between −15 and −5.
    /// </summary>
    static readonly Vector2[] areaPos = { new Vector2(-50, -15), new Vector2(-30, -5), new Vector2(-10, -15), new Vector2(10, -5), new Vector2(30, -15), new Vector2(50, -5) };
    /// <summary>
    /// This gives the slot of each area in the 16-slot AreaRoot path. The gaps of 2, 2, 4, 4 and 3
    /// slots are filled with 1, 1, 3, 3 and 2 in-between Root points, so the last area lands in
    /// slot 15.
    /// </summary>
    static readonly int[] pathIndex = { 0, 2, 4, 8, 12, 15 };

    public static void Build()
    {
        Make.Managers();
        Camera cam = Make.MainCamera(0, 0);
        StageSelect select = Make.Add<StageSelect>("StageSelect");
        select.fade = Make.Fade(cam.transform);
        Transform scene = Make.Obj("SelectScene", select.transform).transform;
        select.selectScene = scene.gameObject;
        StageOpenEffect effect = Make.Add<StageOpenEffect>("StageOpenEffect");
        effect.particleList = new[] { Make.Add<ParticleSystem>("OpenSparks", effect.transform) };
        select.stageOpenEffect = Engine.Prefab(effect);

        SelectWorld world = Make.Add<SelectWorld>("SelectWorld", scene);
        select.selectWorld = world;
        world.stageSelect = select;
        // inBt has to exist before AreaButton runs, because every area tap button is parented
        // under it.
        world.inBt = Make.Obj("WorldButtons", world.transform);
        world.selectChara = Chara("WorldChara", world.transform);
        world.AreaPath = new AreaCheck[6];
        world.AreaRoot = new GameObject[16];
        for (int i = 0; i < 6; i++)
        {
            Vector2 p = areaPos[i];
            AreaCheck area = world.AreaPath[i] = AreaButton("Area" + (i + 1), world, p, "ClickArea" + (i + 1), AreaCheck.StageFlag.NormalStage);
            // The area number is stored 1-based, from 1 to 6.
            Make.Set(area, "selectArea", i + 1);
            Make.Set(area, "clearFlag", Make.Sprite("Area" + (i + 1) + "Clear", area.transform, 0, 5, "area_clear").gameObject);
            ClearTriangle marks = Make.Add<ClearTriangle>("Area" + (i + 1) + "Marks", area.transform, 0, -5);
            marks.areaCheck = area;
            marks.selectArea = i + 1;
            marks.triangleList = new tk2dSprite[5];
            // Each area gets five clear marks, at x −4, −2, 0, 2 and 4.
            for (int s = 0; s < 5; s++) marks.triangleList[s] = Make.Sprite("Area" + (i + 1) + "Mark" + (s + 1), marks.transform, s * 2 - 4, 0, "clear_triangle");
            world.AreaRoot[pathIndex[i]] = area.gameObject;
            // The first area has no area before it, so there are no Root points to add.
            if (i == 0) continue;
            // The in-between points are evenly spaced on the straight line from the previous area.
            // For example, area 4 has from 4 and n 4, so slots 5, 6 and 7 take k/n of 0.25, 0.5
            // and 0.75 between (−10,−15) and (10,−5), which gives (−5,−12.5), (0,−10) and
            // (5,−7.5).
            int from = pathIndex[i - 1], n = pathIndex[i] - from;
            for (int k = 1; k < n; k++)
                world.AreaRoot[from + k] = Make.Obj("Root" + (from + k), world.transform, Mathf.Lerp(areaPos[i - 1].x, p.x, (float)k / n), Mathf.Lerp(areaPos[i - 1].y, p.y, (float)k / n));
        }
        // The Endless and Bonus spots are built with the same helper, but they are not in AreaPath
        // or AreaRoot.
        world.endlessArea = AreaButton("EndlessArea", world, new Vector2(-45, 18), "ClickEndlessArea", AreaCheck.StageFlag.EndlessStage);
        Make.Sprite("EndlessBoard", world.endlessArea.transform, 0, 6, "endless_board").gameObject.AddComponent<EndlessBoard>();
        world.bonusArea = AreaButton("BonusArea", world, new Vector2(45, 18), "ClickBonusArea", AreaCheck.StageFlag.BonusStage);
        world.bonusArea.btColor = Color.white;
        // The In button lives under inBt with the area buttons, while Return is parented to the
        // world, outside inBt.
        Make.Button("InButton", world.inBt.transform, 58, -26, world, "ClickInBt");
        Make.Button("ReturnButton", world.transform, -58, 31, select, "ClickReturn");

        EndlessHighScore high = select.endlessHighScore = Make.Add<EndlessHighScore>("EndlessHighScoreBoard", world.transform, -28, 18);
        high.frame = high.gameObject.AddComponent<tk2dSprite>();
        high.frame.SetSprite("endless_highscore");
        high.highScore = Make.Text("EndlessHighScore", high.transform, 0, 0);

        BonusTime bonus = world.bonusTime = Make.Add<BonusTime>("BonusTime", world.transform, 28, 18);
        // The bonus times pair up by index: 7:00, 12:00 and 19:00.
        Make.Set(bonus, "bonusHourList", new[] { 7, 12, 19 });
        Make.Set(bonus, "bonusMinuteList", new[] { 0, 0, 0 });
        Make.Set(bonus, "frame", bonus.gameObject.AddComponent<tk2dSprite>());
        Make.Set(bonus, "hourText", Make.Text("BonusHour", bonus.transform, -3, 0));
        Make.Set(bonus, "colonText", Make.Text("BonusColon", bonus.transform, 0, 0, ":"));
        Make.Set(bonus, "minuteText", Make.Text("BonusMinute", bonus.transform, 3, 0));

        SelectTeleport warp = world.selectTeleport = Make.Add<SelectTeleport>("SelectTeleport", world.transform);
        warp.fromTeleport = Make.Obj("TeleportFrom", warp.transform);
        warp.toTeleport = Make.Obj("TeleportTo", warp.transform);
        warp.from_particle_list = new[] { warp.fromTeleport.AddComponent<ParticleSystem>() };
        warp.to_particle_list = new[] { warp.toTeleport.AddComponent<ParticleSystem>() };

        GameObject areas = select.areaObject = Make.Obj("Areas", scene);
        AreaData data = select.areaData = Make.Add<AreaData>("AreaData", areas.transform, 0, 25);
        data.stageNum = Make.Text("StageNum", data.transform, -10, 0);
        data.highScore = Make.Text("HighScore", data.transform, 10, 0);
        data.star = Make.Sprite("StageStars", data.transform, 25, 0, "star_0");
        world.areaList = new SelectArea[6];
        for (int i = 0; i < 6; i++) world.areaList[i] = Area(i + 1, areas.transform, select);

        // Both dialogs are placed at z −5. Their full-screen back button, 134×75, calls Close.
        NewAreaDialog newArea = world.newAreaDialog = Make.Add<NewAreaDialog>("NewAreaDialog", scene, 0, 0, -5);
        newArea.frameBack = Make.Button("NewAreaBack", newArea.transform, 0, 0, newArea, "Close", 134, 75);
        newArea.frame = Make.Sprite("NewAreaFrame", newArea.transform, 0, 0, "new_area_frame").gameObject;
        newArea.areaDialogList = new GameObject[6];
        // Slot 0 stays null. Only areas 2 to 6 get a new-area dialog sprite, named new_area_2 to
        // new_area_6.
        for (int i = 1; i < 6; i++) newArea.areaDialogList[i] = Make.Sprite("NewArea" + (i + 1), newArea.frame.transform, 0, 0, "new_area_" + (i + 1)).gameObject;

        BonusDialog bonusDialog = world.bonusDialog = Make.Add<BonusDialog>("BonusDialog", scene, 0, 0, -5);
        bonusDialog.bonusTime = bonus;
        bonusDialog.frameBack = Make.Button("BonusDialogBack", bonusDialog.transform, 0, 0, bonusDialog, "Close", 134, 75);
        bonusDialog.frame = Make.Sprite("BonusDialogFrame", bonusDialog.transform, 0, 0, "bonus_dialog").gameObject;
        bonusDialog.timeText = Make.Text("BonusDialogTime", bonusDialog.frame.transform, 0, -3);

        SelectDebug debug = Make.Add<SelectDebug>("SelectDebug", scene);
        debug.stageSelect = select;
        debug.selectWorld = world;
        debug.selectArea = world.areaList;
        string[] handlers = { "ClickOpen", "ClickClose", "ClickUpdate", "ClickArea1", "ClickArea2", "ClickArea3", "ClickArea4", "ClickArea5" };
        // Each button name drops the first five letters of its handler, so "ClickOpen" becomes
        // "DebugOpen". The eight buttons are spaced 14 apart along y −33, from x −56 to 42.
        for (int i = 0; i < handlers.Length; i++) Make.Button("Debug" + handlers[i].Substring(5), debug.transform, -56 + i * 14, -33, debug, handlers[i]);
    }

    static SelectChara Chara(string name, Transform parent)
    {
        SelectChara chara = Make.Sprite(name, parent, 0, 0, "chara").gameObject.AddComponent<SelectChara>();
        Make.Set(chara, "spriteAnimator", chara.gameObject.AddComponent<tk2dSpriteAnimator>());
        return chara;
    }

    /// <summary>A world-map spot (AreaCheck) and its tap button under the world's inBt.</summary>
    static AreaCheck AreaButton(string name, SelectWorld world, Vector2 p, string handler, AreaCheck.StageFlag flag)
    {
        // The spot and its button share the same position. The button is a 10×8 child of inBt and
        // calls the given handler on the world; its sprite is stored as bt.
        AreaCheck area = Make.Add<AreaCheck>(name, world.transform, p.x, p.y);
        area.stageFlag = flag;
        Make.Set(area, "selectWorld", world);
        Make.Set(area, "bt", Make.Button(name + "Button", world.inBt.transform, p.x, p.y, world, handler, 10, 8).GetComponent<tk2dSprite>());
        return area;
    }

    /// <summary>The map of one area: five stage nodes on its path, its avatar, the stage, in, return and chara buttons.</summary>
    static SelectArea Area(int number, Transform parent, StageSelect select)
    {
        SelectArea area = Make.Add<SelectArea>("SelectArea" + number, parent);
        area.stageSelect = select;
        area.selectArea = number;
        area.inBt = Make.Obj("StageButtons", area.transform);
        area.selectChara = Chara("AreaChara", area.transform);
        area.AreaPath = new GameObject[5];
        area.stageCheck = new StageCheck[5];
        for (int s = 0; s < 5; s++)
        {
            // The five stages step 20 in x, from −40 to 40. Even stages sit low at y −12 and odd
            // stages high at −2.
            float x = -40 + s * 20, y = s % 2 == 0 ? -12 : -2;
            StageCheck stage = area.stageCheck[s] = Make.Add<StageCheck>("Stage" + (s + 1), area.transform, x, y);
            area.AreaPath[s] = stage.gameObject;
            Make.Set(stage, "selectArea", area);
            Make.Set(stage, "selectStage", s + 1);
            Make.Set(stage, "clearFlag", Make.Sprite("Stage" + (s + 1) + "Clear", stage.transform, 2, 4, "stage_clear").gameObject);
            Make.Set(stage, "star", Make.Sprite("Stage" + (s + 1) + "Stars", stage.transform, 0, -5, "star_mini_0"));
            // The first stage has no connecting line. A line is drawn 10 back toward the previous
            // stage, and vertically it reaches y −7 from either height: −2 − 5 for a high stage
            // and −12 + 5 for a low one.
            if (s > 0) Make.Set(stage, "beforeLine", Make.Sprite("Stage" + (s + 1) + "Line", stage.transform, -10, y == -2 ? -5 : 5, "stage_line").gameObject);
            // Each stage's tap button sits under the area's inBt at the stage's position and calls
            // ClickStage1 to ClickStage5 on the area.
            Make.Set(stage, "bt", Make.Button("Stage" + (s + 1) + "Button", area.inBt.transform, x, y, area, "ClickStage" + (s + 1), 8, 6).GetComponent<tk2dSprite>());
        }
        // The area's In button is under inBt, while Return and Chara are parented to the area
        // itself.
        Make.Button("AreaInButton", area.inBt.transform, 58, -26, area, "ClickInBt");
        Make.Button("AreaReturnButton", area.transform, -58, 31, area, "ClickReturn");
        Make.Button("CharaButton", area.transform, 58, 31, area, "ClickChara");
        return area;
    }
}
