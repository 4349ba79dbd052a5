/*
 * Shows the player's stored letters as photo cells, newest first, with a placeholder when there
 * are none. Opening the panel loads the list, and the OnLetterUpdate event reloads it through the
 * same path, so the view follows changes to the letter data.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class AlbumPanel : BasePanel
    {
        [SerializeField]
        private Button m_BackButton;

        [SerializeField]
        private USimpleListView m_PhotoView;

        [SerializeField]
        private GameObject m_NoPhotoLabelRoot;

        private List<LetterInfo> m_letterInfo;

        protected override void OnUIInit()
        {
            m_BackButton.onClick.AddListener(CloseSelfPanel);

            m_PhotoView.SetCellRenderer(OnCellRenderer);
            // The template prefab is hidden so it does not appear as an extra cell beside the ones
            // the list view creates.
            m_PhotoView.itemPrefab.gameObject.SetActive(false);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OnPostCardChange();
        }

        protected override void OnOpen()
        {
            // The handler is registered in OnOpen, and any letter update rebuilds the whole list
            // rather than removing one cell.
            this.RegisterEvent<EventID>(EventID.OnLetterUpdate, OnDeletePostCard);
        }

        private void OnConfirmDeleteLetter(int key, params object[] param)
        {
        }

        private void OnPostCardChange()
        {
            // The list is fetched anew on every refresh, so cells index into the current data.
            m_letterInfo = DataClassHandler<ActiveInfo>.data.GetLetterInfos();
            m_PhotoView.SetDataCount(m_letterInfo.Count);

            if (m_letterInfo.Count == 0)
            {
                m_NoPhotoLabelRoot.SetActive(true);
            }
            else
            {
                m_NoPhotoLabelRoot.SetActive(false);
            }
        }

        private void OnDeletePostCard(int key, params object[] param)
        {
            OnPostCardChange();
        }

        private void OnCellRenderer(Transform root, int index)
        {
            if (index > m_letterInfo.Count)
                return;

            // Reverses the order so the last stored letter appears first. With 5 letters, index 0
            // shows element 4 and index 4 shows element 0.
            var itemIndex = m_letterInfo.Count - index - 1;
            PhotoCellItem item = root.GetComponent<PhotoCellItem>();
            item.SetData(this, true, m_letterInfo[itemIndex]);
        }
    }
}
