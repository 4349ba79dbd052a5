/*
 * Places one scenery marker on the world map from its TDScenery coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SceneryCell : MonoBehaviour
    {
        [SerializeField] private Vector2 m_WorldPosition;
        [SerializeField] private bool m_Debug;

        private WorldMap m_Map;

        public void SetData(WorldMap map, TDScenery data)
        {
            m_Map = map;

            transform.localPosition = map.EarthPosition2LocalPosition(data.worldPositionX, data.worldPositionY);
        }

        /// <summary>
        /// Editor toggle: ticking m_Debug repositions the cell from m_WorldPosition once and then
        /// unticks itself. It needs m_Map, which only SetData sets.
        /// </summary>
        void OnValidate()
        {
            if (m_Debug)
            {
                m_Debug = false;
                this.transform.localPosition = m_Map.EarthPosition2LocalPosition(m_WorldPosition.x, m_WorldPosition.y);
            }
        }
    }
}
