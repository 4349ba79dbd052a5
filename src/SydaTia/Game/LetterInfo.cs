/*
 * Stores one letter: its number, friend id, time of the event and text. The constructor sets the
 * first three; only the story changes afterwards, through SetStory, which marks the data dirty.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class LetterInfo : DataDirtyHandler
    {
        //信件编号
        public int letterID;
        //好友ID
        public int friendID;
        //发生时间
        public long actionTime;
        //正文
        public string story;

        /// <summary>
        /// Leaves every field at its default but still registers with the shared recorder.
        /// </summary>
        public LetterInfo()
        {
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public LetterInfo(int letterID, int friendID, long actionTime)
        {
            this.letterID = letterID;
            this.friendID = friendID;
            this.actionTime = actionTime;
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public string GetStory()
        {
            return story;
        }

        public void SetStory(string msg)
        {
            story = msg;
            SetDataDirty();
        }

        public int GetLetterID()
        {
            return letterID;
        }

        public int GetFriendID()
        {
            return friendID;
        }

        /// <summary>
        /// ActiveMgr.CheckInvalidLetterInfo compares this value between neighbouring letters to
        /// find repeats.
        /// </summary>
        public long GetActionTime()
        {
            return actionTime;
        }
    }
}
