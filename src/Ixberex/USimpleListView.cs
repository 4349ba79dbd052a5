using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// List of cells cloned from itemPrefab (kept hidden) under m_Content, whose layout places
    /// them. Cells are reused; those past the data count are hidden.
    /// </summary>
    public class USimpleListView : IUListView
    {
        [SerializeField]
        public GameObject itemPrefab;
        [SerializeField]
        private Transform m_Content;

        private readonly List<Transform> m_Cells = new List<Transform>();

        public override void SetDataCount(int count)
        {
            itemPrefab.SetActive(false);
            while (m_Cells.Count < count)
            {
                m_Cells.Add(Instantiate(itemPrefab, m_Content).transform);
            }
            if (autoAdjustPosition)
            {
                m_Content.localPosition = Vector3.zero;
            }
            for (int i = 0; i < m_Cells.Count; i++)
            {
                m_Cells[i].gameObject.SetActive(i < count);
                if (i < count)
                {
                    m_CellRenderer(m_Cells[i], i);
                }
            }
        }
    }
}
