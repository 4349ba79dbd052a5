/*
 * Lists every achievement type from TDAchievementTypeTable in a recycled list view. Opening the
 * panel takes the table's list and sets the cell count, and the renderer hands each row to an
 * AchievementItem.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class AchievementTitlePanel : AbstractPanel
    {
        [SerializeField]
        private USimpleListView m_TitleView;

        [SerializeField]
        private Button m_CloseButton;

        private List<TDAchievementType> m_AchievementList;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            this.m_TitleView.SetCellRenderer(this.OnCellRenderer);
        }

        /// <summary>
        /// The index must be below the count set in OnPanelOpen. Each cell prefab must carry an
        /// AchievementItem component.
        /// </summary>
        private void OnCellRenderer(Transform root, int index)
        {
            AchievementItem titleItem = root.GetComponent<AchievementItem>();
            titleItem.SetData(m_AchievementList[index]);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // The list is stored before the count is set, so OnCellRenderer can read it as soon as
            // cells are laid out.
            m_AchievementList = TDAchievementTypeTable.dataList;

            m_TitleView.SetDataCount(TDAchievementTypeTable.dataList.Count);
        }
    }
}
