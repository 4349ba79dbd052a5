/*
 * Holds one timeline event of the frog: its state, begin and end times, a finish flag, travel and
 * moment actions, and a message ID. Times are kept as strings in public fields and cached as longs
 * on first read, with -1 meaning not parsed yet. Every setter marks the Frog recorder dirty, so a
 * change is saved with the frog's data.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class FrogEvent : DataDirtyHandler, ITimeLineEvent
    {
        public string beginTime;
        public string endTime;
        public int frogState;
        public bool isFinish;
        public FrogTravelAction traveller;
        /// <summary>
        /// -1 marks a time not yet parsed; the setters fill the string and the cache together so
        /// both stay in step.
        /// </summary>
        private long m_BeginTime = -1;
        private long m_EndTime = -1;
        public FrogMomentAction[] actions;
        public int messageId;
        public FrogEvent()
        {
            this.SetDirtyRecorder(Frog.dataDirtyRecorder);
        }
        public FrogMomentAction[] GetMomentActions()
        {
            return actions;
        }
        public void SetMomentActions(FrogMomentAction[] data)
        {
            actions = data;
            SetDataDirty();
        }
        public void SetTravelAction(FrogTravelAction action)
        {
            traveller = action;
            SetDataDirty();
        }
        public FrogTravelAction GetTravelAction()
        {
            return traveller;
        }
        public bool GetIsFinish()
        {
            return isFinish;
        }
        public void SetIsFinish(bool state)
        {
            isFinish = state;
            SetDataDirty();
        }
        public long GetBeginTime()
        {
            if (m_BeginTime < 0)
            {
                // long.Parse throws when beginTime is null or not a number, so the event must have
                // been given a begin time through SetBeginTime or loaded with a valid string.
                m_BeginTime = long.Parse(beginTime);
            }
            return m_BeginTime;
        }
        public void SetBeginTime(long data)
        {
            beginTime = data.ToString();
            m_BeginTime = data;
            SetDataDirty();
        }
        public void SetEndTime(long data)
        {
            endTime = data.ToString();
            m_EndTime = data;
            SetDataDirty();
        }
        public FrogState GetFrogState()
        {
            // frogState is stored as an int, and this cast does not check that the value names a
            // FrogState.
            return (FrogState)frogState;
        }
        public void SetFrogState(FrogState data)
        {
            frogState = (int)data;
            SetDataDirty();
        }
        public void SetFrogState(int data)
        {
            frogState = data;
            SetDataDirty();
        }
        public long GetEndTime()
        {
            if (m_EndTime < 0)
            {
                m_EndTime = long.Parse(endTime);
            }
            return m_EndTime;
        }
        public int GetMessageId()
        {
            // A message ID of zero or less means none has been chosen. A random message for the
            // current state is drawn once and stored, so later calls return the same ID.
            if (messageId <= 0)
            {
                messageId = TDFrogMessageTable.GetRandomMessage(GetFrogState()).id;
                SetDataDirty();
            }
            return messageId;
        }
        public void SetMessageId(int MessageId)
        {
            messageId = MessageId;
            SetDataDirty();
        }
    }
}
