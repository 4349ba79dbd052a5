/*
 * Panel holding the world map. Each open spawns a SceneryCell per scenery row under m_SceneryRoot,
 * placed through m_Map. While open, it lets the player drag the panel and pinch its scale. Gesture
 * handlers are added in OnOpen and removed in OnClose, which also switch
 * EasyTouch.instance.enable, the same flag WorldMap sets in its Awake and OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using HedgehogTeam.EasyTouch;

namespace SydaTia.Game
{
    public class WorldMapPanel : AbstractPanel
    {
        [SerializeField] private WorldMap m_Map;
        [SerializeField] private SceneryCell m_SceneryPrefab;
        [SerializeField] private Transform m_SceneryRoot;

        protected override void OnOpen()
        {
            EasyTouch.instance.enable = true;
            EasyTouch.On_PinchIn += OnPinchIn;
            EasyTouch.On_PinchOut += OnPinchOut;

            EasyTouch.On_Drag += OnDrag;
        }

        protected override void OnClose()
        {
            EasyTouch.On_PinchIn -= OnPinchIn;
            EasyTouch.On_PinchOut -= OnPinchOut;
            EasyTouch.On_Drag -= OnDrag;

            EasyTouch.instance.enable = false;
        }

        protected override void OnPanelOpen(params object[] args)
        {
            UpdateUI();
        }

        void OnDrag(Gesture gesture)
        {
            // The panel moves by the drag's world delta: the touch point now less the touch point
            // before this move.
            Vector3 lastTouch = new Vector3(gesture.position.x - gesture.deltaPosition.x, gesture.position.y - gesture.deltaPosition.y, transform.position.z);
            // The earlier point goes through the main camera with the panel's z, the same z passed
            // for the current point.
            Vector3 worldDeltaPosition = gesture.GetTouchToWorldPoint(transform.position.z) - Camera.main.ScreenToWorldPoint(lastTouch);
            transform.position += worldDeltaPosition;
        }

        protected void OnPinchIn(Gesture gesture)
        {
            if (gesture == null)
            {
                return;
            }

            float delta = Time.deltaTime * gesture.deltaPinch;
            Vector3 scale = transform.localScale;
            // Same clamp at WorldMap.MIN_SCALE as the map's own pinch handler, with the delta
            // being frame time times pinch distance.
            transform.localScale = new Vector3(Mathf.Max(scale.x - delta, WorldMap.MIN_SCALE), Mathf.Max(scale.y - delta, WorldMap.MIN_SCALE), Mathf.Max(scale.z - delta, WorldMap.MIN_SCALE));
        }

        protected void OnPinchOut(Gesture gesture)
        {
            if (gesture == null)
            {
                return;
            }

            float delta = Time.deltaTime * gesture.deltaPinch;
            Vector3 scale = transform.localScale;
            transform.localScale = new Vector3(scale.x + delta, scale.y + delta, scale.z + delta);
        }

        protected void UpdateUI()
        {
            for (int i = 0; i < TDSceneryTable.count; i++)
            {
                SceneryCell sceneryCell = Instantiate(m_SceneryPrefab, m_SceneryRoot);
                // Each cell gets the shared map so its earth coordinates convert to a local
                // position.
                sceneryCell.SetData(m_Map, TDSceneryTable.dataList[i]);
            }
        }
    }
}
