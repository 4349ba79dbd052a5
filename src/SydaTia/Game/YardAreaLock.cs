/*
 * Lets a press or drag over the yard harvest every ready clover under the pointer.
 * CheckHarvestCrops raycasts the current mouse position through a GraphicRaycaster. It calls
 * HarvestCrops(1) on each hit tagged CROP that has a CloverItem. It runs on pointer down here and
 * on pointer enter in each CloverItem. After a harvest, horizontal scrolling turns off so the drag
 * harvests instead of scrolling, and it comes back on pointer up or left mouse release.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class YardAreaLock : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
    {
        [SerializeField] private ScrollRect m_ScrollRect;
        [SerializeField] private GraphicRaycaster m_Raycaster;

        /// <summary>
        /// Static and shared by all instances, and cleared before each raycast so earlier hits are
        /// not reused.
        /// </summary>
        private static List<RaycastResult> m_Result = new List<RaycastResult>();
        
        void Awake()
        {
            if (m_Raycaster == null)
            {
                // Falls back to the nearest parent GraphicRaycaster when none is assigned.
                m_Raycaster = GetComponentInParent<GraphicRaycaster>();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            CheckHarvestCrops();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            m_ScrollRect.horizontal = true;
        }

        void Update()
        {
            // Also re-enables scrolling on any left-button release, wherever it happens.
            if (Input.GetMouseButtonUp(0))
            {
                m_ScrollRect.horizontal = true;
            }
        }

        public void CheckHarvestCrops()
        {
            var point = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            // Uses the live mouse position rather than an event's, so callers need no
            // PointerEventData of their own.
            point.position = Input.mousePosition;

            m_Result.Clear();

            m_Raycaster.Raycast(point,m_Result);

            if (m_Result.Count == 0)
            {
                return;
            }

            bool ret = false;
            
            for (int i = m_Result.Count - 1; i >= 0; i--)
            {
                if (m_Result[i].gameObject.tag == "CROP")
                {
                    CloverItem item = m_Result[i].gameObject.GetComponent<CloverItem>();
                    if (item!= null)
                    {
                        item.HarvestCrops(1);
                        ret = true;
                    }
                }
            }

            if (ret)
            {
                m_ScrollRect.horizontal = false;
            }
        }
    }
}
