/*
 * Title collection screen. TitlePanel feeds one TDTitle row to each cell of a simple list view.
 * Each TitleCellItem shows the localized name and description when JournayInfo says the title is
 * owned; otherwise it shows question marks and disables its button. Clicking an owned cell makes
 * it the current title, and every cell refreshes on OnTitleChange so the selected marker follows
 * the current title.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class TitleCellItem : UListItemView
    {
        [SerializeField] private Text m_TitleDescrption;
        [SerializeField] private Text m_TitleName;
        [SerializeField] private TDTitle m_TdData;
        [SerializeField] private GameObject m_SelectedPicture;
        [SerializeField] private Button m_Button;

        public TDTitle tdData
        {
            get { return m_TdData; }
            set { m_TdData = value; }
        }

        void Awake()
        {
            m_Button.onClick.AddListener(OnClickCell);

            // Registered here and removed in OnDestroy, so each live cell hears title changes for
            // its whole life.
            TSingleton<EventSystem>.S.Register(EventID.OnTitleChange, OnTitleChange);
        }

        void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnTitleChange, OnTitleChange);
        }

        void OnTitleChange(int key, object[] param)
        {
            UpdateUI();
        }

        void OnClickCell()
        {
            DataClassHandler<JournayInfo>.data.SetCurrentTitle(m_TdData.id);
        }

        public void SetData(TDTitle data)
        {
            m_TdData = data;
            UpdateUI();
        }

        void UpdateUI()
        {
            // A cell with no data is shown like an unowned title, and its disabled button keeps it
            // from being chosen.
            if (m_TdData == null || DataClassHandler<JournayInfo>.data.CheckHasTitle(m_TdData.id) == false)
            {
                m_TitleDescrption.text = "????????";
                m_TitleName.text = "????";
                
                m_SelectedPicture.SetActive(false);
                m_Button.enabled = false;

                return;
            }

            m_Button.enabled = true;
            // Keys come from the id, so title 7 uses TITLE_DES_7 and TITLE_7.
            m_TitleDescrption.text = TDLanguageTable.Get(string.Format("TITLE_DES_{0}", m_TdData.id));
            m_TitleName.text = TDLanguageTable.Get(string.Format("TITLE_{0}", m_TdData.id));
            
            if (m_TdData.id == DataClassHandler<JournayInfo>.data.GetCurrentTitle())
            {
                m_SelectedPicture.SetActive(true);
            }
            else
            {
                m_SelectedPicture.SetActive(false);
            }
        }
    }

    public class TitlePanel : AbstractPanel
    {
        [SerializeField] private USimpleListView m_TitleList;
        [SerializeField] private Button m_CloseButton;

        private List<TDTitle> m_TDTitleList;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(OnClickCloseButton);
            m_TitleList.SetCellRenderer(SetCellRenderer);
        }

        void OnClickCloseButton()
        {
            CloseSelfPanel();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_TDTitleList = TDTitleTable.dataList;

            m_TitleList.SetDataCount(m_TDTitleList.Count);
        }

        /// <summary>
        /// Fills the cell root the list view hands over with the row at index, from the list loaded
        /// on open.
        /// </summary>
        void SetCellRenderer(Transform root, int index)
        {
            TitleCellItem item = root.GetComponent<TitleCellItem>();
            item.SetData(m_TDTitleList[index]);
        }
    }
}
