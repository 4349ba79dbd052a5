/*
 * Stores the frog's saved record: name, gender, birth flag, travel count, device ID, country and a
 * list of FrogEvent timeline entries. Setters mark the Frog recorder dirty, and several also send
 * EventSystem events so listeners can refresh. The timeline is read as ordered by time.
 * CleanOldEvent trims from the front, GetLastTimeLineEvent takes the tail, and GetCurrentEvent
 * scans back from the tail.
 */
using Ixberex;
using System;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class FrogInfo : IDataClass, ITimeLine
    {
        public string frogName;
        public int gender;
        public bool isBorn = false;
        public int travelTimes;
        public int messageID;
        public string lastTravelTime;
        public string deviceUniqueID;
        public List<FrogEvent> m_TimeEventList;
        public string country;
        public FrogInfo()
        {
            this.SetDirtyRecorder(Frog.dataDirtyRecorder);
        }

        public override void OnDataLoadFinish()
        {
            // Data loaded without a country gets a random entry from TDFrogCountryTable.
            if (string.IsNullOrEmpty(country))
            {
                country = TDFrogCountryTable.dataList[RandomHelper.Range(0, TDFrogCountryTable.count)].name;
            }
        }

        public int GetTravelTimes()
        {
            return travelTimes;
        }

        public string GetFrogCountry()
        {
            return country;
        }
        public void SetFrogCountry(string country)
        {
            this.country = country;
        }
        public int GetGender()
        {
            return gender;
        }
        public int GetMessageID()
        {
            return messageID;
        }
        public void SetMessageID(int id)
        {
            messageID = id;
            SetDataDirty();
        }
        public void SetGender(int gender)
        {
            this.gender = gender;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnFrogGenderChange);
        }
        public string GetDeviceUniqueID()
        {
            return deviceUniqueID;
        }
        public void SetDeviceUniqueID(string uid)
        {
            deviceUniqueID = uid;
            SetDataDirty();
        }
        public void RecordTravelTimes(long endTime)
        {
            ++travelTimes;
            lastTravelTime = endTime.ToString();
            // endTime is in DateTime ticks, so the return notification is scheduled for the moment
            // the trip ends. This happens after CleanNotification has been called.
            DateTime dateTime = new DateTime(endTime);
            TSingleton<SocialMgr>.S.CleanNotification();
            TSingleton<SocialMgr>.S.NotificationMessage(string.Empty, TDLanguageTable.Get("PANDA_COMEHOME_NOTIFICATION"), dateTime);
            SetDataDirty();
        }
        public string GetFrogName()
        {
            return frogName;
        }
        public void SetFrogName(string data)
        {
            frogName = data;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnFrogNameChange);
        }
        public bool GetIsBorn()
        {
            return isBorn;
        }
        public void SetIsBorn(bool data)
        {
            isBorn = data;
            SetDataDirty();
        }
        public List<FrogEvent> GetTimeEventList()
        {
            return m_TimeEventList;
        }
        public override void InitWithEmptyData()
        {
            m_TimeEventList = new List<FrogEvent>();
        }
        public void AddTimeLineEvent(ITimeLineEvent data)
        {
            var frogEvent = data as FrogEvent;
            m_TimeEventList.Add(frogEvent);
            SetDataDirty();
            // Listeners hear OnFrogStateChange after every added event, since each event carries
            // its own frog state.
            TSingleton<EventSystem>.S.Send(EventID.OnFrogStateChange);
        }
        public ITimeLineEvent GetLastTimeLineEvent()
        {
            if (m_TimeEventList == null || m_TimeEventList.Count == 0)
            {
                return null;
            }
            return m_TimeEventList[m_TimeEventList.Count - 1];
        }
        public void CleanOldEvent(long minEndTick)
        {
            var removeIndex = -1;
            // The scan stops at the first event that ends after minEndTick, so only a leading run
            // of finished events is removed. An old event sitting behind a newer one stays.
            for (var i = 0; i < m_TimeEventList.Count; i++)
            {
                var timeEvent = m_TimeEventList[i];
                if (timeEvent.GetEndTime() > minEndTick)
                {
                    break;
                }
                removeIndex = i;
            }
            // removeIndex -1 means no event is old; with removeIndex 2, events 0..2 go.
            if (removeIndex >= 0)
            {
                m_TimeEventList.RemoveRange(0, removeIndex + 1);
            }
        }
        public FrogEvent GetCurrentEvent()
        {
            if (m_TimeEventList == null || m_TimeEventList.Count == 0)
            {
                return null;
            }
            var curTime = DateTime.Now.Ticks;
            // Walks from newest to oldest. An event already ended is returned at once, one not yet
            // begun is skipped, and one spanning now is returned. Example with A 0–10, B 10–20, C
            // 20–30: at 15, C is skipped and B is returned; at 35, C is returned.
            for (var i = m_TimeEventList.Count - 1; i >= 0; i--)
            {
                var timeEvent = m_TimeEventList[i];
                if (curTime > timeEvent.GetEndTime())
                {
                    return timeEvent;
                }
                if (curTime < timeEvent.GetBeginTime())
                {
                    continue;
                }
                return timeEvent;
            }
            // Every event lies in the future, so the earliest one in the list is returned.
            return m_TimeEventList[0];
        }
    }
}
