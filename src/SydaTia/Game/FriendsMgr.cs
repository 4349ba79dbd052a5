/*
 * Drives the friend-visit timeline stored in FriendsInfo. It loads the saved data, hands it to a
 * TimeLineHandler and supplies that handler's callbacks. New slots alternate between a visiting
 * friend for 120 minutes and the pet alone for 60, a visit tip is posted when a slot with a friend
 * is created, and a finished slot posts its leave mail. Active and ForceSimulation run the handler
 * only once the frog in FrogInfo is born, then cache the event the clock falls in for
 * GetCurrentTimeEvent.
 */
using System;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class FriendsMgr : DataClassHandler<FriendsInfo>
    {
        /// <summary>
        /// Shared by FriendsInfo and every FriendVisitEvent.
        /// </summary>
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();
        TimeLineHandler m_TimeLineHandler;
        FriendVisitEvent m_CurrentEvent;
        bool m_IsActive = false;
        static long MAX_SIM_TIME = 216000000000;//21600s=6hour

        public FriendsMgr()
        {
            // Load must come first: the handler is built on m_Data, and the cleanup below works on
            // the loaded list.
            Load();
            EnableAutoSave();
            m_TimeLineHandler = new TimeLineHandler(m_Data);
            m_TimeLineHandler.onCreateFirstTimeLineEvent = OnCreateFirstTimeLineEvent;
            m_TimeLineHandler.onCreateRandomTimeLineEvent = OnCreateRandomTimeLineEvent;
            m_TimeLineHandler.onTimePastBeginTimeEvent = OnTimePastBeginTimeEvent;
            m_TimeLineHandler.onTimeEventNeedFinish = OnTimeEventNeedFinish;
            m_TimeLineHandler.onFakeSimulate = DoFakeSimulate;

            // Drops events that ended more than 10 days before now, so the saved list is bounded
            // by age.
            DateTime dt = DateTime.Now;
            dt = dt.AddDays(-10);
            m_Data.CleanOldEvent(dt.Ticks);
        }

        public void Active()
        {
            if (!DataClassHandler<FrogInfo>.data.GetIsBorn())
            {
                return;
            }
            // A call made while a simulation is already running returns at once; the flag is
            // cleared when the run ends.
            if (m_IsActive)
            {
                return;
            }
            m_IsActive = true;
            m_TimeLineHandler.Simulation(false);
            m_CurrentEvent = m_Data.GetCurrentEvent();
            m_IsActive = false;
        }

        public void ForceSimulation()
        {
            if (!DataClassHandler<FrogInfo>.data.GetIsBorn())
            {
                return;
            }
            m_TimeLineHandler.Simulation(true);
            m_CurrentEvent = m_Data.GetCurrentEvent();
        }

        public FriendVisitEvent GetCurrentTimeEvent()
        {
            return m_CurrentEvent;
        }

        /// <summary>
        /// The first slot always starts alone: whatever the random creation picked, the friend ID
        /// is overwritten with -1.
        /// </summary>
        protected FriendVisitEvent OnCreateFirstTimeLineEvent(long beginTick)
        {
            FriendVisitEvent newFriendVisitEvent = OnCreateRandomTimeLineEvent(beginTick);
            newFriendVisitEvent.SetFriendID(-1) ;
            return newFriendVisitEvent;
        }

        /// <summary>
        /// Draws from index 1 upward, so the row at index 0 is never chosen; an index at or past
        /// count gives -1, which counts as an alone slot.
        /// </summary>
        protected int RandomFriendID()
        {
            int randomIndex = RandomHelper.Range(1, TDFriendsTable.count);
            if (randomIndex < TDFriendsTable.count)
            {
                return TDFriendsTable.dataList[randomIndex].id;
            }
            return -1;
        }

        protected FriendVisitEvent OnCreateRandomTimeLineEvent(long beginTick)
        {
            FriendVisitEvent newFriendVisitEvent = new FriendVisitEvent();
            newFriendVisitEvent.SetBeginTime(beginTick);


            // Alternates slots: after an alone slot a random friend comes, and after a visit the
            // pet is alone. The previous slot is the newest in the timeline, as a catch-up pass
            // creates several in a row. With no previous event the ID stays 0, which counts as
            // alone.
            FriendVisitEvent lastEvent = m_Data.GetLastTimeLineEvent() as FriendVisitEvent;
            if (lastEvent != null)
            {
                if(lastEvent.GetFriendID()<=0)
                {
                    newFriendVisitEvent.SetFriendID(RandomFriendID());
                }
                else
                {
                    newFriendVisitEvent.SetFriendID(-1);
                }
            }

            // Example: a visit beginning at tick T ends at T + 120 × 600,000,000 = T +
            // 72,000,000,000 ticks, two hours later.
            long stateTimeLength=0;
            if (newFriendVisitEvent.GetFriendID() > 0)
            {
                stateTimeLength = 120;
                stateTimeLength *= TimeSpan.TicksPerMinute;
            }
            else
            {
                stateTimeLength = 60;
                stateTimeLength *= TimeSpan.TicksPerMinute;
            }

            // Catch-up cap: a slot beginning more than six hours before now ends 10 seconds
            // (100,000,000 ticks) after the six-hour mark instead of after its normal length, and
            // gets a newly drawn friend. Example: a begin 8 hours ago gives an end 2 hours 10
            // seconds after the begin.
            if (System.DateTime.Now.Ticks - beginTick > MAX_SIM_TIME)
            {
                newFriendVisitEvent.SetEndTime(System.DateTime.Now.Ticks - MAX_SIM_TIME + 100000000L);
                newFriendVisitEvent.SetFriendID(RandomFriendID());
            }
            else
            {
                newFriendVisitEvent.SetEndTime(stateTimeLength+beginTick);
            }
            // The visit tip is posted here, at creation, and only for slots with a friend.
            ProcessNewFriendVisit(newFriendVisitEvent);
            return newFriendVisitEvent;
        }

        protected void ProcessNewFriendVisit(FriendVisitEvent friendVisit)
        {
            if (friendVisit.GetFriendID() <= 0)
            {
                return;
            }
            string title = TDLanguageTable.GetFormat("TIPS_FRIEND_VISIT", DataClassHandler<FrogInfo>.data.GetFrogName(), TDFriendsTable.GetFriendName(friendVisit.GetFriendID()));
            TSingleton<MailProcess>.S.PostTips(4, title);
        }

        protected void OnTimePastBeginTimeEvent(long currentTick, ITimeLineEvent timeEvent)
        {
        }

        /// <summary>
        /// The leave tip and mail are posted before the slot is marked finished.
        /// </summary>
        protected void OnTimeEventNeedFinish(long currentTick, ITimeLineEvent timeEvent)
        {
            FriendVisitEvent friendVisit = timeEvent as FriendVisitEvent;
            friendVisit.PostAction();
            friendVisit.SetIsFinish(true);
        }

        public void DoFakeSimulate(ITimeLineEvent timeEvent)
        {
        }
    }
}
