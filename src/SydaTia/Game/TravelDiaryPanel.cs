/*
 * Travel diary list. On open, TravelDiaryPanel loads every TDScenery row and sets the list view's
 * count. Its renderer passes the row at each index to the DiaryItem on that cell. The DiaryItem
 * shows the scenery's name, its description, and how many times JournayInfo records travel there.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class DiaryItem : UListItemView
    {
        [SerializeField] private Text m_SceneryNameLabel;
        [SerializeField] private Text m_SceneryDescribeLabel;
        [SerializeField] private Text m_SceneryCountLabel;
        [SerializeField] private GameObject m_NoneMask;
        [SerializeField] private GameObject m_ShowCountBg;

        private TDScenery m_Data;

        public void SetData(TDScenery info)
        {
            m_Data = info;
            UpdateUI();
        }

        void UpdateUI()
        {
            // With no data the labels keep whatever they showed before.
            if (m_Data == null)
            {
                return;
            }

            m_SceneryNameLabel.text = m_Data.GetName();
            m_SceneryCountLabel.text = DataClassHandler<JournayInfo>.data.GetSceneryTravelTimes(m_Data.id).ToString();
            m_SceneryDescribeLabel.text = m_Data.GetDescribe();
        }
    }

    public class TravelDiaryPanel : AbstractPanel
    {
        [SerializeField] private Button m_CloseButton;
        [SerializeField] private USimpleListView m_SceneryListView;
        [SerializeField] private Text m_TitleLabel;

        private List<TDScenery> m_SceneryList;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            m_SceneryListView.SetCellRenderer(OnCellRenderer);
        }

        private void OnCellRenderer(Transform root, int index)
        {
            DiaryItem item = root.GetComponent<DiaryItem>();
            item.SetData(m_SceneryList[index]);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_SceneryList = TDSceneryTable.dataList;
            m_SceneryListView.SetDataCount(m_SceneryList.Count);
        }
    }
}
