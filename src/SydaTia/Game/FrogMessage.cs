/*
 * Renders one row of the frog's message log. SetData stores the event, builds a DateTime from its
 * begin time, and fills the localized message text and the time stamp. The stamp shows the time
 * alone for today, the localized Message_Yesterday word plus the time for yesterday, and the full
 * date and time otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using System;

namespace SydaTia.Game
{
	public class FrogMessage : UListItemView
    {
        [SerializeField]
        private Image m_Icon;

		[SerializeField]
		private Text m_Location;

        [SerializeField]
        private Text m_StateMessage;

        [SerializeField]
        private Text m_TimeStamp;

        private FrogEvent m_FrogEvent;

        private AbstractPanel m_Parents;

        private DateTime m_DateTime;
        public void SetData(FrogEvent frog, AbstractPanel parents)
        {
            m_FrogEvent = frog;
            // The single-argument DateTime constructor takes the begin time as ticks of 100 ns
            // counted from year 1.
            m_DateTime = new DateTime(m_FrogEvent.GetBeginTime());
            UpdateUI();
        }

        private void UpdateUI()
        {
			if (m_FrogEvent != null)
			{
                // An unknown message ID leaves the message text unchanged.
                TDFrogMessage tdmessage = TDFrogMessageTable.GetData(m_FrogEvent.GetMessageId());
                if(tdmessage != null)
                {
                    m_StateMessage.text = tdmessage.GetMessage();
                }
			}

			UpdateTimeUI();
        }

        /// <summary>
        /// Reads m_DateTime, so it must run after SetData has set it.
        /// </summary>
        public void UpdateTimeUI()
        {
            if (TimeHelper.IsToday(m_DateTime))
            {
                m_TimeStamp.text = m_DateTime.ToShortTimeString();
            }
            else if (TimeHelper.IsYesterday(m_DateTime))
            {
                m_TimeStamp.text = TDLanguageTable.Get("Message_Yesterday") + "  " + m_DateTime.ToShortTimeString();
            }
            else
            {
                m_TimeStamp.text = m_DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
