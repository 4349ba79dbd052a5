/*
 * Lists the frog's time events newest first. On open it fetches the event list from FrogInfo and
 * gives its count to the list view. The cell renderer then maps each row to an event in reverse
 * order. The list is read only when the panel opens.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using EventID = SydaTia.Game.EventID;

namespace SydaTia.Game
{
    public class FrogMessagePanel : AbstractPanel
    {
        [SerializeField]
        private Button m_CloseButton;
        [SerializeField]
        private USimpleListView m_SimpleListView;

        private List<FrogEvent> m_FrogEventList;

        #region AbstractPanel
        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            // The list view is optional; without it the panel only offers closing.
            if (m_SimpleListView != null)
            {
                m_SimpleListView.SetCellRenderer(SetCellRenderer);
            }
        }

        void SetCellRenderer(Transform root, int index)
        {
            var item = root.GetComponent<FrogMessage>();
            // Row 0 shows the last list entry. With 5 events, index 0 maps to 4 and index 4 maps
            // to 0.
            int reverseIndex = m_FrogEventList.Count - index - 1;
            item.SetData(m_FrogEventList[reverseIndex], this);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_FrogEventList = DataClassHandler<FrogInfo>.data.GetTimeEventList();
            if (m_SimpleListView != null)
            {
                m_SimpleListView.SetDataCount(m_FrogEventList.Count);
            }
        }
        #endregion
    }
}
