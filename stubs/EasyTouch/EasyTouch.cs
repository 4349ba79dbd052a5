// Stand-in for EasyTouch: its gesture events; a desktop player has no touches, so nothing raises them.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch
    {
        public delegate void PinchInHandler(Gesture gesture);
        public delegate void PinchOutHandler(Gesture gesture);
        public delegate void SwipeHandler(Gesture gesture);
        public delegate void DragHandler(Gesture gesture);

        public static event PinchInHandler On_PinchIn;
        public static event PinchOutHandler On_PinchOut;
        public static event SwipeHandler On_Swipe;
        public static event DragHandler On_Drag;

        public static EasyTouch instance { get; } = new EasyTouch();

        public bool enable = true;
    }

    public class Gesture
    {
        public float deltaPinch;
        public Vector2 position;
        public Vector2 deltaPosition;

        /// <summary>The camera looks straight at the screen, so the world point is the touch position at depth z.</summary>
        public Vector3 GetTouchToWorldPoint(float z) { return Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z)); }
    }
}
