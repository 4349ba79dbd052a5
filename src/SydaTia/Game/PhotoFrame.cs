/*
 * Fills the SmallPhotoView children with the active letters in order, so the first view gets the
 * first letter and so on. Views beyond the letter count are given null.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class PhotoFrame : MonoBehaviour
    {
        private AbstractPanel m_ParentPanel;

        public void SetData(AbstractPanel parentPanel)
        {
            m_ParentPanel = parentPanel;
            UpdateUI();
        }

        void UpdateUI()
        {
            // GetComponentsInChildren includes this object and, by default, only active children,
            // in hierarchy order. That order decides which view gets which letter.
            var pics = transform.GetComponentsInChildren<SmallPhotoView>();
            var letters = DataClassHandler<ActiveInfo>.data.GetLetterInfos();
            for (int i = 0; i < pics.Length; i++)
            {
                if (i >= letters.Count)
                {
                    pics[i].SetLetterInfo(m_ParentPanel, null);
                }
                else
                {
                    pics[i].SetLetterInfo(m_ParentPanel, letters[i]);
                }
            }
        }
    }
}
