// Stand-in for Unity's Application, Screen, Time, Debug, Resources and WWW: the device the game runs on here
// is an Android phone in Japanese with a 1334x750 screen, and what Unity would show or open is printed.
using System;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum SystemLanguage { English, Japanese, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.Japanese;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate = -1;
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }
        /// <summary>
        /// Only printed here, while Unity opens the URL; Quit in a Unity player closes the
        /// application instead of printing and setting a flag.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }
        public static void Quit() { Engine.Print("[quit]"); Engine.quitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 1334;
        public static int height = 750;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Time
    {
        public const float Step = 0.02f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        /// <summary>
        /// Each call stands for one frame of a fixed 0.02 s, where Unity measures the real frame
        /// time; realtimeSinceStartup also grows by that fixed step rather than by wall-clock time.
        /// </summary>
        internal static void Advance()
        {
            deltaTime = Step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += Step;
        }
        internal static void Reset() { timeScale = 1f; time = 0f; deltaTime = 0f; realtimeSinceStartup = 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("[log] " + message); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Load(path, null); }
        public static Object Load(string path, Type systemTypeInstance) { return Engine.Load(path, systemTypeInstance); }
        public static T Load<T>(string path) where T : Object { return (T)Engine.Load(path, typeof(T)); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.".IndexOf(c) >= 0) sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
