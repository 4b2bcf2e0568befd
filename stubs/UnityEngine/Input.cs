// Stand-in for Unity's Input: the touch, mouse button and keys the host set for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Touch touch;
        static bool touching, mouseDown, mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        public static int touchCount => touching ? 1 : 0;
        /// <summary>
        /// The index is ignored and the one touch is returned even when no finger is down, whereas
        /// Unity throws for an index outside touchCount.
        /// </summary>
        public static Touch GetTouch(int index) => touch;
        public static Vector3 mousePosition => new Vector3(touch.position.x, touch.position.y, 0);
        public static bool GetMouseButton(int button) => button == 0 && touching && touch.phase != TouchPhase.Ended;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        internal static void Clear()
        {
            touch = default;
            touching = mouseDown = mouseUp = false;
            keysDown.Clear();
            keysUp.Clear();
        }

        // A new frame: an ended touch goes, a held one stands still, keys pressed last frame come up.
        internal static void NextFrame()
        {
            mouseDown = mouseUp = false;
            if (touch.phase == TouchPhase.Ended) touching = false;
            else touch.phase = TouchPhase.Stationary;
            keysUp.Clear();
            keysUp.UnionWith(keysDown);
            keysDown.Clear();
        }

        internal static void Pointer(char kind, Vector2 pos)
        {
            if (kind == 'd') { touching = mouseDown = true; touch.phase = TouchPhase.Began; touch.position = pos; }
            else if (!touching) return;
            else if (kind == 'm') { touch.phase = TouchPhase.Moved; touch.position = pos; }
            else { touch.phase = TouchPhase.Ended; mouseUp = true; }
        }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape = 27, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }
}
