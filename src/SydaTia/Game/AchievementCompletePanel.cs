/*
 * Shows a popup for one achievement. The static opener passes the achievement and an optional
 * callback as panel arguments. OnPanelOpen stores them, OnUIInit fills the name text from them,
 * and closing the panel runs the callback.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;
using System;

namespace SydaTia.Game
{
    public class AchievementCompletePanel : AbstractPanel
    {
        [SerializeField]
        private Text m_AchievementName;

        [SerializeField]
        private Text m_TitleName;

        private TDAchievement m_Achievement;
        protected Action m_Callback;

        protected override void OnUIInit()
        {
            // The label uses the key TITLE_ plus the achievement id, formatted with the
            // achievement's describe text. m_Achievement is assigned only in OnPanelOpen.
            m_AchievementName.text = TDLanguageTable.GetFormat(string.Format("TITLE_{0}", m_Achievement.id),
                m_Achievement.describe);
        }

        public static void ShowAchievementTipsPanel(TDAchievement msg, Action callBack = null)
        {
            // The argument order here, achievement first and callback second, is what OnPanelOpen
            // reads back from args[0] and args[1].
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AchievemnetCompletePanel, msg, callBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            if (args == null)
                return;

            // The as-casts leave a field null when an argument has another type. The callback may
            // be null, and OnClose checks for that.
            m_Achievement = args[0] as TDAchievement;
            m_Callback = args[1] as Action;
        }

        protected override void OnClose()
        {
            if (m_Callback != null)
                m_Callback();
        }
    }
}
