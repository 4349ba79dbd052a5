/*
 * Places this object at the local position that m_Map computes for an earth position.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class EarthPositionHandler : MonoBehaviour
    {
        [SerializeField] private WorldMap m_Map;
        [SerializeField] private Vector2 m_EarthPosition;

        public void SetEarthPosition(Vector2 position)
        {
            transform.localPosition = m_Map.EarthPosition2LocalPosition(position);
        }
    }
}
