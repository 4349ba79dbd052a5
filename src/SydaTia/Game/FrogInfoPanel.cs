/*
 * Shows the frog's profile: name, gender icon, country, travel count, finished achievements,
 * current title and latest message. Its buttons link to the edit, title, achievement, diary,
 * message, setting and sex-change panels. OnOpen registers for frog state, name, gender, title,
 * achievement and language-switch events and fills the view once. After that, UpdateUI and
 * UpdateTitle redraw from FrogInfo and JournayInfo whenever one of those events fires. The close
 * button closes directly, and the back key follows BasePanel with m_CloseSelf left true.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class FrogInfoPanel : BasePanel
    {
        [SerializeField]
        private Button m_CloseButton;
        [SerializeField]
        private Button m_InfoEditButton;
        [SerializeField]
        private Button m_AchievementButton;
        [SerializeField]
        private Button m_TitleButton;
        [SerializeField]
        private Button m_TravelDiaryButton;

        [SerializeField]
        private Text m_NameLabel;
        [SerializeField]
        private Image m_StateImage;
        [SerializeField]
        private Image m_GenderImage;
        [SerializeField]
        private Text m_TourNumsLabel;
        [SerializeField]
        private Text m_MessageLabel;
        [SerializeField]
        private Text m_MessageTitleLabel;
        [SerializeField]
        private Text m_AchievementPoint;

        [SerializeField]
        private Text m_TitleName;

        [SerializeField]
        private Button m_AllMessageButton;

        [SerializeField]
        private Button m_SettingButton;

        [SerializeField]
        private Text m_Country;

        [SerializeField]
        private Button m_ChangeSexButton;

        #region AbstractPanel
        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            m_InfoEditButton.onClick.AddListener(OnInfoEditButtonClick);
            m_TitleButton.onClick.AddListener(OnTitleButtonClick);
            m_AchievementButton.onClick.AddListener(OnAchievementButtonClick);
            m_TravelDiaryButton.onClick.AddListener(OnTravelDiaryButtonClick);
            m_AllMessageButton.onClick.AddListener(OnAllMessageButtonClick);
            m_SettingButton.onClick.AddListener(OnSettingButtonClick);
            // The sex-change button is optional, so it is wired only when assigned.
            if (m_ChangeSexButton != null)
            {
                m_ChangeSexButton.onClick.AddListener(OnChangeSexButtonClick);
            }
        }

        void OnChangeSexButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ChangeSexPanel);
        }

        void OnSettingButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SettingPanel);
        }

        void OnAllMessageButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.FrogMessagePanel);
        }

        void OnTravelDiaryButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.TravelDiaryPanel);
        }

        void OnAchievementButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AchievementPanel);
        }

		void OnTitleButtonClick()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.TitlePanel);
		}

        void OnInfoEditButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.RenamePanel);
        }

        protected override void OnOpen()
        {
            RegisterEvent(EventID.OnFrogStateChange, UpdateUI);
            RegisterEvent(EventID.OnFrogNameChange, UpdateUI);
            RegisterEvent(EventID.OnTitleChange, UpdateTitle);
            RegisterEvent(EngineEventID.OnAchievementFinish, UpdateUI);
            RegisterEvent(EventID.OnFrogGenderChange, UpdateUI);
            RegisterEvent(EventID.OnLanguageTableSwitchFinish, OnLanguageTableSwitch);
            // Both refreshes run once here so the labels are current before any event fires.
            // Neither handler reads the 0 key.
            UpdateUI(0);
            UpdateTitle(0);
        }
        
        /// <summary>
        /// Country, title and message title are localized strings, so a language switch redraws
        /// both views.
        /// </summary>
        protected void OnLanguageTableSwitch(int key, params object[] args)
        {
            UpdateUI(0);
            UpdateTitle(0);
        }

        private void UpdateTitle(int key, params object[] param)
        {
            // A title ID of 0 or less means no title is held, and the localized UI_NO_TITLE text
            // is shown.
            if(DataClassHandler<JournayInfo>.data.GetCurrentTitle() > 0)
            {
                m_TitleName.text = TDTitleTable.GetData(DataClassHandler<JournayInfo>.data.GetCurrentTitle()).GetName();
            }
            else
            {
                m_TitleName.text = TDLanguageTable.Get("UI_NO_TITLE");
            }
        }

        void UpdateUI(int key, params object[] args)
        {
            m_NameLabel.text = DataClassHandler<FrogInfo>.data.GetFrogName();
            m_StateImage.SetNativeSize();
            // The icon is picked by the numeric gender, so gender 1 loads FrogGender_1.
            m_GenderImage.sprite = FindSprite(string.Format("FrogGender_{0}", DataClassHandler<FrogInfo>.data.GetGender()), true);
            // The country is stored as a language-table key and translated here.
            m_Country.text = TDLanguageTable.Get(DataClassHandler<FrogInfo>.data.GetFrogCountry());
            m_TourNumsLabel.text = DataClassHandler<FrogInfo>.data.GetTravelTimes().ToString();
            m_AchievementPoint.text = TDAchievementTable.GetDoneAchievement().ToString();
            FrogEvent evt = DataClassHandler<FrogInfo>.data.GetCurrentEvent();
            // Without a current frog event, both message labels keep whatever they showed before.
            if(evt != null)
            {
                m_MessageTitleLabel.text = TDLanguageTable.GetFormat("MSGBOARDTITLE", DataClassHandler<FrogInfo>.data.GetFrogName());
                // The text comes from the message ID held on FrogInfo, not from evt. An unknown ID
                // leaves the old text in place.
                TDFrogMessage message = TDFrogMessageTable.GetData(DataClassHandler<FrogInfo>.data.GetMessageID());
                if(message != null)
                {
                    m_MessageLabel.text = message.GetMessage();
                }
            }
        }
        #endregion
    }
}
