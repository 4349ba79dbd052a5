/*
 * Maps earth coordinates onto a flat map and lets a pinch scale it. Awake measures the span
 * between the west and east reference points along local y, and between south and north along
 * local x. Both conversions use those spans, so they rely on Awake having run. Awake also enables
 * EasyTouch and subscribes the gesture handlers, and OnDestroy removes them.
 */
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;

namespace SydaTia.Game
{
    public class WorldMap : MonoBehaviour
    {
        [SerializeField] private Transform m_EastLongitudePoint;
        [SerializeField] private Transform m_WestLongitudePoint;
        [SerializeField] private Transform m_South;
        [SerializeField] private Transform m_North;
        [SerializeField] private Vector2 m_EarthPosition;
        [SerializeField] private Transform m_Target;
        [SerializeField] private bool m_DebugFlag;

        //地球仪上 
        //向东向北为正方向

        /// <summary>
        /// The smallest scale a pinch can leave the map at.
        /// </summary>
        public const float MIN_SCALE = 0.1f;

        private float m_LongitudeOffset;
        private float m_LatitudeOffset;

        void Awake()
        {
            // The x coordinate moves along local y and y along local x, the two spans these
            // offsets measure.
            m_LongitudeOffset = m_EastLongitudePoint.localPosition.y - m_WestLongitudePoint.localPosition.y;
            m_LatitudeOffset = m_North.localPosition.x - m_South.localPosition.x;

            EasyTouch.instance.enable = true;
            EasyTouch.On_PinchIn += OnPinchIn;
            EasyTouch.On_PinchOut += OnPinchOut;
            EasyTouch.On_Swipe += OnSwipe;
        }

        void OnDestroy()
        {
            EasyTouch.On_PinchIn -= OnPinchIn;
            EasyTouch.On_PinchOut -= OnPinchOut;
            EasyTouch.On_Swipe -= OnSwipe;

            EasyTouch.instance.enable = false;
        }

        void OnSwipe(Gesture gesture)
        {
            Vector3 worldDeltaPosition = gesture.GetTouchToWorldPoint(transform.position.z);
        }

        protected void OnPinchIn(Gesture gesture)
        {
            if (gesture == null)
            {
                return;
            }

            // Scaled by frame time: deltaTime 0.02 with deltaPinch 10 shrinks each axis by 0.2.
            float delta = Time.deltaTime * gesture.deltaPinch;
            Vector3 scale = transform.localScale;
            // Stops at MIN_SCALE, so a long pinch can neither collapse nor mirror the map.
            transform.localScale = new Vector3(Mathf.Max(scale.x - delta, MIN_SCALE), Mathf.Max(scale.y - delta, MIN_SCALE), Mathf.Max(scale.z - delta, MIN_SCALE));
        }

        protected void OnPinchOut(Gesture gesture)
        {
            if (gesture == null)
            {
                return;
            }

            float delta = Time.deltaTime * gesture.deltaPinch;
            Vector3 scale = transform.localScale;
            // Pinching out grows each axis by the same delta, with no cap.
            transform.localScale = new Vector3(scale.x + delta, scale.y + delta, scale.z + delta);
        }

        public Vector2 EarthPosition2LocalPosition(float x, float y)
        {
            // Shifting by 180 and dividing by 360 maps -180..180 to 0..1 along each span: x = 0
            // gives the midpoint between west and east, and x = -180 the west point itself.
            x += 180f;
            y += 180f;

            float v = x / 360f;
            float v1 = y / 360f;

            float newY = m_WestLongitudePoint.localPosition.y + v * m_LongitudeOffset;
            float newX = m_South.localPosition.x + v1 * m_LatitudeOffset;

            return new Vector2(newX, newY);
        }

        public Vector2 EarthPosition2LocalPosition(Vector2 target)
        {
            return EarthPosition2LocalPosition(target.x, target.y);
        }

        /// <summary>
        /// Inverse of EarthPosition2LocalPosition, ignoring z: a local y 25% of the way from west
        /// to east gives x = -180 + 90 = -90.
        /// </summary>
        public Vector2 LocalPosition2EarthPosition(Vector3 target)
        {
            float v1 = (target.y - m_WestLongitudePoint.localPosition.y) / m_LongitudeOffset;
            float v3 = (target.x - m_South.localPosition.x) / m_LatitudeOffset;

            float x = -180 + 360 * v1;
            float y = -180 + 360 * v3;

            return new Vector2(x, y);
        }
    }
}
