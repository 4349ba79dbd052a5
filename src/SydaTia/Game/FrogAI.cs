/*
 * Keeps per-state click tracking for the frog. FrogAI loads a FrogAIInfo that holds one
 * FrogStateAIInfo per FrogState value, then turns on auto-save. Every object here registers with
 * the shared static dataDirtyRecorder, so any setter that calls SetDataDirty marks the whole set
 * for saving. AddClickCount counts taps in a run and starts the count over after a long pause or a
 * clock change.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class FrogAI : DataClassHandler<FrogAIInfo>
    {
        public FrogAI()
        {
            Load();
            EnableAutoSave();
        }

        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();
    }
    public class FrogStateAIInfo : DataDirtyHandler
    {
        public int clickCount;
        public string lastClickTime;
        /// <summary>
        /// Cached tick value of lastClickTime, with the string as the stored form; -1 means the
        /// string has not been parsed yet.
        /// </summary>
        private long m_LastClickTime = -1;
        /// <summary>
        /// 6,000,000,000 DateTime ticks of 100 ns each is 600 seconds, so clicks more than ten
        /// minutes apart start a new count.
        /// </summary>
        private static long CLICK_RESET_TIME = 6000000000;
        public FrogStateAIInfo()
        {
            this.SetDirtyRecorder(FrogAI.dataDirtyRecorder);
        }
        public long GetLastClickTime()
        {
            if (m_LastClickTime < 0)
            {
                // An empty stored string counts as tick 0, so the first click on a fresh entry
                // always resets the count.
                if (string.IsNullOrEmpty(lastClickTime))
                {
                    m_LastClickTime = 0;
                }
                else
                {
                    m_LastClickTime = long.Parse(lastClickTime);
                }
            }
            return m_LastClickTime;
        }
        public void SetLastClickTime(long data)
        {
            m_LastClickTime = data;
            lastClickTime = data.ToString();
            SetDataDirty();
        }
        public int GetClickCount()
        {
            return clickCount;
        }
        public void SetClickCount(int count)
        {
            clickCount = count;
            SetDataDirty();
        }
        public void AddClickCount()
        {
            var curTime = System.DateTime.Now.Ticks;
            var offsetTime = curTime - GetLastClickTime();
            // A negative offset means the clock moved backwards, which also resets. Example: last
            // click at tick 1,000 and now at 1,000 + 7,000,000,000 gives an offset above the
            // limit, so the count goes to 0 and then to 1.
            if (offsetTime > CLICK_RESET_TIME || offsetTime < 0)
            {
                clickCount = 0;
            }
            SetLastClickTime(curTime);
            ++clickCount;
            SetDataDirty();
        }
    }
    public class FrogAIInfo : IDataClass
    {
        public List<FrogStateAIInfo> stateAIInfo;

        public FrogAIInfo()
        {
            this.SetDirtyRecorder(FrogAI.dataDirtyRecorder);
        }
        public override void InitWithEmptyData()
        {
            stateAIInfo = new List<FrogStateAIInfo>();
            // One entry per FrogState below MAX, so each list index equals the state's integer
            // value, which GetFrogStateAIInfo and AddClickCount index by.
            var totalState = (int)FrogState.MAX;
            for (var i = 0; i < totalState; ++i)
            {
                stateAIInfo.Add(new FrogStateAIInfo());
            }
            SetDataDirty();
        }
        public FrogStateAIInfo GetFrogStateAIInfo(FrogState state)
        {
            return stateAIInfo[(int)state];
        }
        public void AddClickCount(FrogState state)
        {
            var info = stateAIInfo[(int)state];
            info.AddClickCount();
        }
    }
}
