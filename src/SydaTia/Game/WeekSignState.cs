using System;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// A week of daily check-ins, kept in PlayerPrefs. lastSignIndex is the zero-based day last
    /// signed (-1 before the first); one sign a calendar day, and after the seventh day the next
    /// sign starts a new week at day 0.
    /// </summary>
    public class WeekSignState
    {
        private const int WEEK_DAYS = 7;
        private const string SIGN_INDEX_KEY = "sign_index_key";
        private const string SIGN_DATE_KEY = "sign_date_key";

        private int m_LastSignIndex;

        public WeekSignState()
        {
            m_LastSignIndex = PlayerPrefs.GetInt(SIGN_INDEX_KEY, -1);
            // A finished week shows as unsigned again as soon as the next day can be signed.
            if (isSignAble && m_LastSignIndex >= WEEK_DAYS - 1)
            {
                m_LastSignIndex = -1;
            }
        }

        public int lastSignIndex
        {
            get { return m_LastSignIndex; }
        }

        public bool isSignAble
        {
            get { return PlayerPrefs.GetString(SIGN_DATE_KEY, string.Empty) != DateTime.Today.ToString("yyyyMMdd"); }
        }

        /// <summary>
        /// Returns false, changing nothing, when today is already signed.
        /// </summary>
        public bool Sign()
        {
            if (!isSignAble)
            {
                return false;
            }
            m_LastSignIndex = (m_LastSignIndex + 1) % WEEK_DAYS;
            PlayerPrefs.SetInt(SIGN_INDEX_KEY, m_LastSignIndex);
            PlayerPrefs.SetString(SIGN_DATE_KEY, DateTime.Today.ToString("yyyyMMdd"));
            return true;
        }
    }
}
