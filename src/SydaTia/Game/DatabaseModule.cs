/*
 * Persists game data through PlayerPrefs. On start it loads data and subscribes to application
 * focus changes, and whenever focus is lost it calls PlayerPrefs.Save so that pending writes reach
 * disk. The string constants are PlayerPrefs keys that other classes read and write. HighRecordInt
 * holds one int record that can only rise and sends its event on each increase.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class DatabaseModule : AbstractModule
    {
        public const string SHARE_TIME_RECORD_KEY = "share_time_key";
        public const string REQUEST_TIME_RECORD_KEY = "request_time_key";
        public const string IS_REMOVEAD_KEY = "remove_ad_key";
        public const string CHANGE_NAME_TIMES_KEY = "change_name_key";
        public const string CHANGE_SEX_TIMES_KEY = "change_sex_key";
        public const string OFFLINE_TIME_KEY = "offline_time_key";
        public const string IS_REMOVEALLAD_KEY = "remove_all_ad_key";

        public override void OnComStart()
        {
            LoadData();
            TSingleton<EventSystem>.S.Register(EngineEventID.OnApplicationFocusChange, OnApplicationFocusChange);
        }
        private void OnApplicationFocusChange(int key, params object[] args)
        {
            // Expects the event's first argument to be the focus flag as a bool; a missing or
            // non-bool argument throws here.
            bool focus = (bool)args[0];
            if (!focus)
            {
                FlushData();
            }
        }

        #region 存取数据

        /// <summary>
        /// 最高记录类型数据
        /// </summary>
        public class HighRecordInt
        {
            private string m_RecordKey;
            private EventID m_EventID;
            private int m_Value;

            public HighRecordInt(string key, EventID eventID)
            {
                m_RecordKey = key;
                m_EventID = eventID;
                LoadData();
            }

            public int value
            {
                get { return m_Value; }
                set
                {
                    // Ignores equal or lower values, so the record only grows. For example, with a
                    // stored 7, setting 5 or 7 changes nothing and sends no event, while setting 9
                    // stores 9 and sends m_EventID.
                    if (m_Value >= value) return;
                    m_Value = value;
                    TSingleton<EventSystem>.S.Send<EventID>(m_EventID);
                }
            }
            public void LoadData()
            {
                m_Value = PlayerPrefs.GetInt(m_RecordKey, 0);
            }

            /// <summary>
            /// Only stages the value in PlayerPrefs; it reaches disk when the module's FlushData
            /// calls PlayerPrefs.Save.
            /// </summary>
            public void FlushData()
            {
                PlayerPrefs.SetInt(m_RecordKey, m_Value);
            }

            /// <summary>
            /// Zeroes the value in memory only, without sending the event or writing to
            /// PlayerPrefs.
            /// </summary>
            public void Reset()
            {
                m_Value = 0;
            }
        }
        #endregion

        #region PlayerPrefs机制
        /// <summary>
        /// 将数据保存到磁盘
        /// </summary>
        public void FlushData()
        {
            PlayerPrefs.Save();
        }

        public void DeleteData()
        {
        }
        private void LoadData()
        {

        }
        #endregion


    }
}
