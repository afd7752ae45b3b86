// Stand-in for Unity's Input and Camera: the host sets the pointer (screen pixels on 1334x750), the mouse buttons
// and the keys before a frame; Down/Up hold for one frame; a press on a collider sends OnMouseDown/Up/UpAsButton.
// The camera is orthographic and converts between screen and world points.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only five key codes exist in this stub; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { Escape, Space, Q, W, S }

    public static class Input
    {
        /// <summary>
        /// This stub makes mousePosition a writable field that the host fills in, while in Unity it
        /// is a read-only property fed by the pointer device.
        /// </summary>
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], prevHeld = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static GameObject pressed;

        // ---- host API ----
        public static void SetMouseButton(int button, bool isDown) { held[button] = isDown; }
        public static void SetKey(KeyCode key, bool isDown) { if (isDown) keys.Add(key); else keys.Remove(key); }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { down[i] = held[i] && !prevHeld[i]; up[i] = !held[i] && prevHeld[i]; }
            keysDown.Clear(); keysDown.UnionWith(keys.Except(prevKeys));
            keysUp.Clear(); keysUp.UnionWith(prevKeys.Except(keys));
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) prevHeld[i] = held[i];
            prevKeys.Clear(); prevKeys.UnionWith(keys);
        }

        internal static void Reset()
        {
            for (int i = 0; i < 3; i++) held[i] = prevHeld[i] = down[i] = up[i] = false;
            keys.Clear(); prevKeys.Clear(); keysDown.Clear(); keysUp.Clear();
            mousePosition = Vector3.zero; pressed = null;
        }

        static GameObject UnderPointer()
        {
            Camera cam = Camera.main;
            RaycastHit hit;
            return cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit) ? hit.collider.gameObject : null;
        }

        /// <summary>
        /// Only the left button is handled, and only OnMouseDown, OnMouseUp and OnMouseUpAsButton
        /// are sent; Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseDrag.
        /// </summary>
        internal static void SendMouseEvents()
        {
            if (down[0])
            {
                pressed = UnderPointer();
                if (pressed != null) pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            if (up[0] && pressed != null)
            {
                GameObject target = pressed;
                pressed = null;
                if (target == null) return;
                target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                if (UnderPointer() == target) target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);

        static Camera lastMain;
        public static Camera main
        {
            get
            {
                if (lastMain != null && lastMain.enabled && lastMain.tag == "MainCamera" && lastMain.gameObject.activeInHierarchy) return lastMain;
                lastMain = null;
                foreach (GameObject g in Engine.Live())
                    if (g.tag == "MainCamera" && g.activeInHierarchy) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return lastMain = c; }
                return null;
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// This stub always treats the camera as orthographic and unrotated, whatever the
        /// orthographic flag, rect or transform rotation say; Unity takes all three into account.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 w = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
            return new Ray(w, Vector3.forward);
        }
    }
}
