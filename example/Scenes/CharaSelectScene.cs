// Builds "CharaSelect" from the game's classes: SelectBase with the sliding list of CharaFrames (CharaFrameController,
// SelectScroll, the up/down arrows), the stat bars and item boosts, the wallet, the unlock, point and ability dialogs,
// the help pages and the fade. Frame i sits 25 units below frame i-1; the list's y for character i is SelectPosition[i].
using UnityEngine;

/// <summary>
/// Host registers Build for "CharaSelect". It wires the game's components together through Make's
/// helpers and direct field assignments.
/// </summary>
static class CharaSelectScene
{
    /// <summary>
    /// Frame i sits at local y -i·25 under the list, and SelectPosition[i] is i·25. With the list
    /// raised 75, frame 3 (at -75) lines up with the cursor at scene y 0.
    /// </summary>
    const float Space = 25;

    public static void Build()
    {
        // The managers and the main camera come first; the fade is then parented to that camera.
        Make.Managers();
        Camera cam = Make.MainCamera(0, 0);
        Transform root = Make.Obj("CharaSelect").transform;
        SelectBase select = root.gameObject.AddComponent<SelectBase>();
        select.fade = Make.Fade(cam.transform);
        select.selectScene = Make.Obj("SelectScene", root);
        Transform scene = select.selectScene.transform;

        // The select point: the pulsing cursor; the shared Start/Unlock marks over the selected frame (taps reach the frame).
        GameObject point = Make.Sprite("SelectCursor", scene, -35, 0, "select_cursor").gameObject;
        point.AddComponent<SelectDisplay>();
        select.startBt = Make.Sprite("StartBt", scene, -22, -4, "bt_start").gameObject;
        // The Start and Unlock marks share one spot, (-22, -4).
        select.unlockBt = Make.Sprite("UnlockBt", scene, -22, -4, "bt_unlock").gameObject;

        CharaFrameController list = Make.Add<CharaFrameController>("CharaList", scene, -35, 0);
        select.charaflame = list;
        // A single SelectScroll serves as both select.scroll and list.scrollObj, and it receives
        // both arrow buttons' messages.
        select.scroll = list.scrollObj = list.gameObject.AddComponent<SelectScroll>();
        list.normalColor = Color.white;
        // The arrows sit 31 above and below the list's centre. Z changes only their depth and
        // keeps Make.Button's x and y.
        list.arrow_up = Z(Make.Button("ArrowUp", scene, -35, 31, select.scroll, "ClickArrowUp"), -1).GetComponent<tk2dSprite>();
        list.arrow_down = Z(Make.Button("ArrowDown", scene, -35, -31, select.scroll, "ClickArrowDown"), -1).GetComponent<tk2dSprite>();
        // The point, ability and unlock dialogs hang from the root at depth -3, outside
        // SelectScene; their buttons sit 0.1 further in depth.
        select.pointDialog = Dialog("PointDialog", root, -3);
        select.movieAd = Z(Make.Button("PointMovie", select.pointDialog.transform, -20, 2, select, "ClickPointMovie"), -0.1f);
        select.rewardAd = Z(Make.Button("PointReward", select.pointDialog.transform, 20, 2, select, "ClickPointReward"), -0.1f);
        Z(Make.Button("PointCancel", select.pointDialog.transform, 0, -12, select, "ClickPointCancel"), -0.1f);

        list.status = new StatusBarController[3];
        // These are parallel arrays: index i pairs a stat's name with its Define key.
        string[] stats = { "Speed", "Economy", "Durability" }, keys = { Define.STATUS_US_SPEED, Define.STATUS_US_PPOW, Define.STATUS_US_WEIGHT };
        // One top fade and one bottom fade are shared by all three item buttons.
        GameObject top = Make.Obj("ItemTopFade", scene, 45, 20), bottom = Make.Obj("ItemBottomFade", scene, 45, -12);
        for (int i = 0; i < 3; i++)
        {
            // The bars stand at y 12, 4 and -4 (12 - i·8), matching the item buttons at x 45.
            StatusBarController bar = Make.Add<StatusBarController>("Status" + stats[i], scene, 0, 12 - i * 8);
            bar.STATUS_US = keys[i];
            bar.Delay = 0.05f;
            bar.Bars = new GameObject[6];
            // The six segments are 4 units apart, from x 0 to x 20.
            for (int j = 0; j < 6; j++) bar.Bars[j] = Make.Sprite("Status" + stats[i] + "Bar" + j, bar.transform, j * 4, 0, "status_bar").gameObject;
            list.status[i] = bar;

            // SelfButton sends the tap to the ItemWindowController added on the same object.
            GameObject item = SelfButton("Item" + stats[i], scene, 45, 12 - i * 8, "ItemSelect", 16, 6);
            ItemWindowController boost = item.AddComponent<ItemWindowController>();
            boost.SendStatusObj = bar;
            boost.selectbase = select;
            boost.AddValue = 1;
            boost.NeedPointDate = 100;
            boost.NeedPoint = Make.Text("Item" + stats[i] + "Cost", item.transform, 4, 0);
            boost.CheckIcon = Make.Sprite("Item" + stats[i] + "Check", item.transform, -6, 0, "check").gameObject;
            boost.sprite_date = new[] { item.GetComponent<tk2dSprite>() };
            boost.text_date = new[] { boost.NeedPoint };
            boost.TopFade = top;
            boost.BottomFade = bottom;
            boost.PointNoneDialog = select.pointDialog;
        }

        int n = CharaStatus.StatusTable.Length - 1;     // the last entry is the counters' hit box, not a character
        select.Characters = new CharaFrame[n];
        // This array must exist before the loop, because Frame writes SelectPosition[i] into it. A
        // StatusTable of 5 entries builds characters 0 to 3.
        list.SelectPosition = new float[n];
        for (int i = 0; i < n; i++) select.Characters[i] = Frame(i, list, select, point);

        select.Point_Date = new[] { Make.Text("PointText", scene, 30, 32) };
        select.starText = Make.Text("StarText", scene, 5, 32);
        select.iconAd = Make.Button("IconAd", scene, 55, 32, select, "ClickIconAd");
        Make.Button("BackButton", scene, -58, 32, select, "ClickGoTitleScene");
        Make.Button("HelpButton", scene, -58, -32, select, "ClickHelpScene");
        Make.Button("Debug5000", scene, 58, -32, select, "ClickDebug5000");
        // The top row of controls sits at y 32 and the bottom corners at y -32.
        select.abilityBt = Make.Button("AbilityButton", scene, 10, -20, select, "ClickAbility");

        select.abilityDialog = Dialog("AbilityDialog", root, -3);
        select.ability_0 = Make.Text("AbilityText0", select.abilityDialog.transform, 0, 6);
        select.ability_1 = Make.Text("AbilityText1", select.abilityDialog.transform, 0, 0);
        Z(Make.Button("AbilityOk", select.abilityDialog.transform, 0, -10, select, "ClickAbilityOk"), -0.1f);

        select.unlocklanguage = Unlock(root, select);
        // The help pages come from TitleScene.Help, with titleFlg cleared.
        select.helpScene = TitleScene.Help(root);
        select.helpScene.titleFlg = false;
    }

    /// <summary>Character i's frame in the list: its sprite, name, cost, lock, the unlock show; a tap sends ButtonDown.</summary>
    static CharaFrame Frame(int i, CharaFrameController list, SelectBase select, GameObject point)
    {
        CharaStatus.CHARA_STATUS st = CharaStatus.StatusTable[i];
        // The box is 44 by 20, and ButtonDown goes to the CharaFrame added on this object.
        GameObject go = SelfButton("CharaFrame" + i, list.transform, 0, -i * Space, "ButtonDown", 44, 20);
        CharaFrame frame = go.AddComponent<CharaFrame>();
        // The first sprite is the animation clip's name with "1" appended, and the same clip
        // becomes the animator's default.
        tk2dSprite chara = Make.Sprite("Chara" + i, go.transform, -14, 0, st.animation + "1");
        tk2dSpriteAnimator anim = chara.gameObject.AddComponent<tk2dSpriteAnimator>();
        anim.defaultClip = st.animation;
        // spriteAnimator and mUnlockDirection are set by name through Make.Set; the other fields
        // are assigned directly.
        Make.Set(frame, "spriteAnimator", anim);
        frame.NameObj = Make.Text("CharaName" + i, go.transform, 4, 4);
        frame.NecPoint = Make.Text("CharaCost" + i, go.transform, 4, -4);
        frame.date = new[] { go.GetComponent<tk2dSprite>(), chara };
        frame.text = new[] { frame.NameObj, frame.NecPoint };
        frame.LockObj = Make.Sprite("CharaLock" + i, go.transform, -14, 0, "chara_lock").gameObject;
        // Only character 0 starts without its lock shown. Lockflg copies that state below, so this
        // line must come first.
        frame.LockObj.SetActive(i > 0);
        GameObject show = Make.Sprite("CharaUnlock" + i, go.transform, 0, 0, "chara_unlock").gameObject;
        Make.Set(frame, "mUnlockDirection", show.AddComponent<CharacterUnlock>());
        show.SetActive(false);
        frame.CharaNo = i;
        frame.Lockflg = frame.LockObj.activeSelf;
        frame.Parent = list;
        frame.SelectObj = point;
        frame.StartBt = select.startBt;
        frame.UnlockBt = select.unlockBt;
        frame.selectbase = select;
        // This offset cancels the frame's -i·25, as traced at Space.
        list.SelectPosition[i] = i * Space;
        return frame;
    }

    /// <summary>The unlock dialog: confirm (points or stars), success and failure pages, each with its buttons.</summary>
    static UnlockLanguage Unlock(Transform root, SelectBase select)
    {
        UnlockLanguage unlock = Make.Add<UnlockLanguage>("UnlockDialog", root, 0, 0, -3);
        unlock.selectBase = select;
        unlock.PointText = "P";
        unlock.StarText = "K";
        unlock.frame = Dialog("UnlockFrame", unlock.transform, 0);
        Transform frame = unlock.frame.transform;
        // The two check pages send OK to the UnlockLanguage and Cancel to SelectBase. The success
        // and failure pages have only an OK, sent to SelectBase, and both failure pages use
        // ClickUnlockFailure.
        unlock.unlockCheck = Page("UnlockCheck", frame, unlock, "TryCharaUnlock", select, "ClickUnlockCancel");
        unlock.text_name = Make.Text("UnlockName", unlock.unlockCheck.transform, 0, 8);
        unlock.text_necpoint = Make.Text("UnlockCost", unlock.unlockCheck.transform, 0, 2);
        unlock.unlockCheckStar = Page("UnlockCheckStar", frame, unlock, "TryCharaUnlockStar", select, "ClickUnlockCancel");
        unlock.text_name2 = Make.Text("UnlockStarName", unlock.unlockCheckStar.transform, 0, 8);
        unlock.text_necpoint2 = Make.Text("UnlockStarCost", unlock.unlockCheckStar.transform, 0, 2);
        unlock.unlockSuccess = Page("UnlockSuccess", frame, select, "ClickUnlockSuccess");
        unlock.unlockFailure = Page("UnlockFailure", frame, select, "ClickUnlockFailure");
        unlock.unlockFailureStar = Page("UnlockFailureStar", frame, select, "ClickUnlockFailure");
        return unlock;
    }

    /// <summary>A dialog page with an OK button (and a Cancel button when given).</summary>
    static GameObject Page(string name, Transform frame, Component ok, string okMethod, Component cancel = null, string cancelMethod = null)
    {
        GameObject page = Z(Make.Sprite(name, frame, 0, 0).gameObject, -0.1f);
        // With a Cancel button the OK button moves to x -12 and Cancel goes to 12; alone, OK is
        // centred.
        Make.Button(name + "Ok", page.transform, cancel != null ? -12 : 0, -10, ok, okMethod);
        if (cancel != null) Make.Button(name + "Cancel", page.transform, 12, -10, cancel, cancelMethod);
        return page;
    }

    /// <summary>A dialog in front of the scene that takes the taps around its buttons.</summary>
    static GameObject Dialog(string name, Transform parent, float z)
    {
        GameObject d = Z(Make.Sprite(name, parent, 0, 0).gameObject, z);
        // The box is 134 by 75 units.
        Make.Box(d, 134, 75);
        return d;
    }

    /// <summary>A button that sends its message to the game's component on itself.</summary>
    static GameObject SelfButton(string name, Transform parent, float x, float y, string method, float w, float h)
    {
        GameObject b = Make.Button(name, parent, x, y, parent, method, w, h);
        // The button is made with the parent as its target, then retargeted to itself, because the
        // object does not exist until Make.Button returns.
        b.GetComponent<tk2dUIItem>().sendMessageTarget = b;
        return b;
    }

    static GameObject Z(GameObject go, float z)
    {
        // Only the local depth is replaced; x and y stay as placed.
        Vector3 p = go.transform.localPosition;
        go.transform.localPosition = new Vector3(p.x, p.y, z);
        return go;
    }
}
