/*
 * Is one list cell for an achievement type. SetData resolves the type's process from
 * AchievementModule, and UpdateUI shows that process's first active achievement: its name, its
 * description and a marker that is on only when it is finished. Clicking the cell claims the
 * reward only when that achievement is complete, then refreshes the cell.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class AchievementItem : UListItemView
    {
        [SerializeField]
        private Text m_AchievementDescrption;

        [SerializeField]
        private Text m_AchievementName;

        [SerializeField]
        private TDAchievementType m_TdData;


        [SerializeField]
        private GameObject m_SelectedPicture;

        [SerializeField]
        private Button m_Button;

        [SerializeField]
        private Text m_ShowText;

        /// <summary>
        /// Null when AchievementModule has no process for the type id. Click handling and UpdateUI
        /// then do nothing.
        /// </summary>
        private AbstractAchievementProcess m_Process;

        private void Awake()
        {
            m_Button.onClick.AddListener(this.OnClickCell);
        }

        private void OnTitleChange(int key, params object[] values)
        {
            UpdateUI();
        }

        private void OnClickCell()
        {
            if (m_Process == null)
                return;
            // The achievement is looked up again on every click rather than cached, so the state
            // test always sees the process's current achievement.
            var achievementItem = m_Process.GetFirstActiveAchievement();

            if (achievementItem.state != AchievementState.COMPLATE)
                return;

            // Claiming can change which achievement is first active or change its state, so the
            // cell is redrawn straight after.
            m_Process.GetAchievementReward(achievementItem);
            UpdateUI();
        }

        public void SetData(TDAchievementType data)
        {
            m_TdData = data;
            // The process is looked up by the type's id and replaced on each SetData, so a
            // recycled list cell follows its new row.
            m_Process = TSingleton<AchievementModule>.S.GetProcessByType(m_TdData.id);

            UpdateUI();
        }

        private void UpdateUI()
        {
            if (m_Process == null)
                return;
            var achievementItem = m_Process.GetFirstActiveAchievement();
            m_AchievementDescrption.text = achievementItem.GetDescribe();
            m_AchievementName.text = achievementItem.GetName();

            // TRACKING and COMPLATE both hide the marker. Only FINISH shows it and sets the DONE
            // text. Other states leave both as they were.
            switch (achievementItem.state)
            {
                case AchievementState.TRACKING:
                    m_SelectedPicture.SetActive(false);
                    break;
                case AchievementState.COMPLATE:
                    m_SelectedPicture.SetActive(false);
                    break;
                case AchievementState.FINISH:
                    m_SelectedPicture.SetActive(true);
                    m_ShowText.text = TDLanguageTable.Get("DONE");
                    break;
            }
        }
    }
}
