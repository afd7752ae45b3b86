// The host: plays the engine's part. It registers a builder per scene, loads "Title", runs frames and turns typed
// commands into a player's taps, drags and keys. It prints what a player would notice: texts that change, and
// (through the engine) scene loads, sounds, logs and opened addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Host's state is static and lives across commands: shownTexts and watched remember what was last
/// printed, so each command prints only what changed.
/// </summary>
public static class Host
{
    /// <summary>
    /// Keyed by instance ID, this holds the text last recorded for each text object on screen;
    /// PrintTexts drops entries for objects that leave the screen.
    /// </summary>
    static readonly Dictionary<int, string> shownTexts = new Dictionary<int, string>();
    /// <summary>
    /// Holds each watched sprite's last seen frame name, with "" meaning hidden or not yet seen, so
    /// a newly watched sprite prints its first visible frame.
    /// </summary>
    static readonly Dictionary<tk2dBaseSprite, string> watched = new Dictionary<tk2dBaseSprite, string>();
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;
    const string Usage = "commands: tap X Y | tap NAME | drag X1 Y1 X2 Y2 [FRAMES] | key NAME | wait N | background | foreground | show | prefs | place NAME X Y | quit";

    /// <summary>Registers the scenes and loads the first one.</summary>
    public static void Start(string scene = "Title")
    {
        // The engine is reset and both maps cleared first, so a second Start keeps no sprite or
        // text state from the one before.
        Engine.Reset();
        shownTexts.Clear();
        watched.Clear();
        Engine.RegisterLevel("Title", TitleScene.Build);
        Engine.RegisterLevel("CharaSelect", CharaSelectScene.Build);
        Engine.RegisterLevel("StageSelect", StageSelectScene.Build);
        Engine.RegisterLevel("GameScene", GameScene.Build);
        Engine.RegisterLevel("TimeTest", TimeTestScene.Build);
        // The name must be one of the five registered just above.
        Application.LoadLevel(scene);
        Frames(1);
    }

    public static void Frames(int n)
    {
        // The loop stops as soon as a quit is requested, so "wait 100" after a quit steps no
        // further frames.
        for (int i = 0; i < n && !Engine.quitRequested; i++)
        {
            Engine.Step();
            // ToList copies the keys because the loop below removes and rewrites entries, and
            // changing a dictionary while enumerating its keys throws.
            foreach (tk2dBaseSprite s in watched.Keys.ToList())
            {
                if (s == null) { watched.Remove(s); continue; }
                // An inactive sprite records "", and only a change to a non-empty name is printed.
                // A countdown that shows "3", hides and shows "3" again therefore prints "3"
                // twice.
                string now = s.gameObject.activeInHierarchy ? s.CurrentSprite.name : "";
                if (now != watched[s] && now != "") Engine.Print("[sprite] " + s.name + ": " + now);
                watched[s] = now;
            }
        }
    }

    /// <summary>A sprite whose frames a player reads, like the countdown: each change is printed as it happens.</summary>
    public static void Watch(tk2dBaseSprite sprite) { watched[sprite] = ""; }

    /// <summary>Runs one typed command; false when the program should end.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so repeated spaces between words do not matter.
        string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # return early, before PrintTexts.
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        try
        {
            switch (a[0])
            {
                case "tap":
                    Vector3 p;
                    float x, y;
                    // Exactly two numbers make a screen point. Anything else is joined back with
                    // single spaces as an object name, so "tap 10 20" taps a point, "tap Back
                    // Button" looks up "Back Button", and "tap 10" looks up an object named "10".
                    if (a.Length == 3 && float.TryParse(a[1], NumberStyles.Float, inv, out x) && float.TryParse(a[2], NumberStyles.Float, inv, out y)) p = new Vector3(x, y);
                    else if (!ScreenPointOf(string.Join(" ", a.Skip(1)), out p)) { Engine.Print("no such object on screen: " + string.Join(" ", a.Skip(1))); return true; }
                    Tap(p);
                    break;
                case "drag":
                    // A drag with fewer than four numbers reads past the array end. The
                    // IndexOutOfRangeException is caught below and prints the usage. Without a
                    // fifth number the drag takes 10 frames.
                    Drag(new Vector3(F(a[1]), F(a[2])), new Vector3(F(a[3]), F(a[4])), a.Length > 5 ? int.Parse(a[5]) : 10);
                    break;
                case "key":
                    // The key name is matched ignoring case; an unknown name throws
                    // ArgumentException, which prints the usage.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                    Input.SetKey(key, true); Frames(1);
                    Input.SetKey(key, false); Frames(1);
                    break;
                case "wait": Frames(a.Length > 1 ? int.Parse(a[1]) : 1); break;
                case "background": Engine.ApplicationPause(true); Frames(1); break;
                case "foreground": Engine.ApplicationPause(false); Frames(1); break;
                case "show": Show(); break;
                case "prefs": foreach (var kv in PlayerPrefs.All()) Engine.Print(kv.Key + " = " + kv.Value); break;
                case "place":
                    GameObject placed = GameScene.Place(a[1], F(a[2]), F(a[3]));
                    if (placed == null) Engine.Print("nothing to place by that name: " + a[1] + " (" + string.Join(", ", GameScene.Placeables) + ")");
                    else Frames(1);
                    break;
                case "quit": return false;
                default: Engine.Print(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Engine.Print(Usage);
        }
        PrintTexts();
        // Run returns false either for "quit" or when the command itself led to a quit request.
        return !Engine.quitRequested;
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, inv); }

    public static void Tap(Vector3 screen)
    {
        Input.mousePosition = screen;
        Input.SetMouseButton(0, true); Frames(1);
        Input.SetMouseButton(0, false); Frames(1);
    }

    public static void Drag(Vector3 from, Vector3 to, int frames)
    {
        Input.mousePosition = from;
        Input.SetMouseButton(0, true); Frames(1);
        // Steps run from 1 to frames, so the last one lands exactly on the end point. From (0,0)
        // to (100,0) over 4 frames the mouse goes 25, 50, 75, 100. With 0 frames the loop is
        // skipped and the button is released at the start point.
        for (int i = 1; i <= frames; i++) { Input.mousePosition = from + (to - from) * ((float)i / frames); Frames(1); }
        Input.SetMouseButton(0, false); Frames(1);
    }

    /// <summary>The centre on screen of the active object with that name (its collider, where it has one).</summary>
    public static bool ScreenPointOf(string name, out Vector3 point)
    {
        point = Vector3.zero;
        // OrderByDescending on a bool puts objects with a Collider first; among equals the stable
        // sort keeps the engine's order.
        GameObject go = Engine.Live().Where(g => g.name == name && g.activeInHierarchy)
            .OrderByDescending(g => g.GetComponent<Collider>() != null).FirstOrDefault();
        if (go == null || Camera.main == null) return false;
        Collider c = go.GetComponent<Collider>();
        point = Camera.main.WorldToScreenPoint(c != null ? c.bounds.center : go.transform.position);
        // Depth is cleared because only x and y become the mouse position.
        point.z = 0;
        return true;
    }

    static string Describe(GameObject go)
    {
        var parts = new List<string>();
        tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
        if (sprite != null)
        {
            parts.Add("sprite=" + sprite.CurrentSprite.name);
            // Colour and scale are listed only when they differ from white and 1. Scale shows just
            // x, with up to two decimals.
            if (sprite.color != Color.white) parts.Add("color=" + sprite.color);
            if (go.transform.localScale != Vector3.one) parts.Add("scale=" + go.transform.localScale.x.ToString("0.##", inv));
        }
        string text = TextOf(go);
        if (text != null) parts.Add("text=\"" + text.Replace("\r", "").Replace("\n", " / ") + "\"");
        if (go.GetComponent<tk2dUIItem>() != null) parts.Add("button");
        // The result is empty for an object with no sprite, text or button, and Show skips those.
        return string.Join(" ", parts);
    }

    static string TextOf(GameObject go)
    {
        TextMesh t = go.GetComponent<TextMesh>();
        return t != null ? t.text : null;
    }

    /// <summary>The active objects a player can see: not scaled to nothing, and on the screen.</summary>
    static IEnumerable<KeyValuePair<GameObject, Vector3>> OnScreen()
    {
        Camera cam = Camera.main;
        foreach (GameObject go in Engine.Live().Where(g => g.activeInHierarchy))
        {
            Vector3 scale = go.transform.lossyScale;
            Vector3 s = cam != null ? cam.WorldToScreenPoint(go.transform.position) : go.transform.position;
            // An object counts as on screen if neither lossy scale axis is zero and its point lies
            // within 100 pixels beyond any screen edge. With no main camera, the world position is
            // used as the point.
            if (scale.x != 0 && scale.y != 0 && s.x >= -100 && s.x <= Screen.width + 100 && s.y >= -100 && s.y <= Screen.height + 100)
                yield return new KeyValuePair<GameObject, Vector3>(go, s);
        }
    }

    /// <summary>The objects on screen with a sprite, a text or a button.</summary>
    static void Show()
    {
        foreach (var seen in OnScreen())
        {
            string d = Describe(seen.Key);
            if (d != "") Engine.Print(string.Format(inv, "  {0} @({1:F0},{2:F0}) {3}", seen.Key.name, seen.Value.x, seen.Value.y, d));
        }
    }

    /// <summary>Prints the texts on screen that changed since the last command.</summary>
    public static void PrintTexts()
    {
        var seen = new HashSet<int>();
        foreach (GameObject go in OnScreen().Select(o => o.Key))
        {
            string text = TextOf(go);
            if (text == null) continue;
            seen.Add(go.GetInstanceID());
            string before;
            // An unchanged text is skipped.
            if (shownTexts.TryGetValue(go.GetInstanceID(), out before) && before == text) continue;
            shownTexts[go.GetInstanceID()] = text;
            // A blank text is stored but not printed, so clearing a label prints nothing, while
            // its next non-blank text does print.
            if (text.Trim() != "") Engine.Print("[text] " + go.name + ": " + text.Replace("\r", "").Replace("\n", " / "));
        }
        // Entries for texts no longer on screen are forgotten, so a text that comes back is
        // printed again even if it is unchanged.
        foreach (int id in shownTexts.Keys.Where(k => !seen.Contains(k)).ToList()) shownTexts.Remove(id);
    }
}
