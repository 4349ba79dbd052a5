/*
 * Holds the saved friend-visit timeline as a list of FriendVisitEvent in the order they were
 * added, and gives the timeline handler its hooks to append an event, read the last one and drop
 * old ones. Appending marks the data dirty and sends OnFriendStateChange. GetCurrentEvent scans
 * from the newest event back to find the one the current clock falls in or has already passed.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class FriendsInfo : IDataClass, ITimeLine
    {
        public List<FriendVisitEvent> a;

        public FriendsInfo()
        {
            SetDirtyRecorder(FriendsMgr.dataDirtyRecorder);
        }

        /// <summary>
        /// The list is created here; AddTimeLineEvent and CleanOldEvent use it without a null
        /// check.
        /// </summary>
        public override void InitWithEmptyData()
        {
            a = new List<FriendVisitEvent>();
        }

        public void AddTimeLineEvent(ITimeLineEvent data)
        {
            FriendVisitEvent visitEvent = data as FriendVisitEvent;
            a.Add(visitEvent);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnFriendStateChange);
        }

        public ITimeLineEvent GetLastTimeLineEvent()
        {
            if (a == null || a.Count == 0)
            {
                return null;
            }
            return a[a.Count - 1];
        }

        /// <summary>
        /// Removes only the leading run of events that end at or before minEndTick, stopping at the
        /// first event that ends later. Example: end times 5, 8, 12 with minEndTick 8 remove the
        /// first two and keep 12.
        /// </summary>
        public void CleanOldEvent(long minEndTick)
        {
            int removeCount = -1;
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i].GetEndTime() > minEndTick)
                {
                    break;
                }
                removeCount = i;
            }
            if (removeCount >= 0)
            {
                a.RemoveRange(0, (removeCount + 1));
            }
        }

        public FriendVisitEvent GetCurrentEvent()
        {
            if (a == null || a.Count == 0)
            {
                return null;
            }
            // Local DateTime.Now ticks, the same clock the managers use when they set begin and
            // end ticks.
            long time = System.DateTime.Now.Ticks;

            // Walking from the newest event back, the first event that has ended or has begun is
            // returned, and events still in the future are skipped; if every event begins after
            // now, the oldest one is returned.
            for (int i = a.Count - 1; i >= 0; i--)
            {
                FriendVisitEvent currentEvent = a[i];
                if (time > currentEvent.GetEndTime())
                {
                    return currentEvent;
                }
                if (time < currentEvent.GetBeginTime())
                {
                    continue;
                }
                return currentEvent;
            }
            return a[0];
        }
    }
}
