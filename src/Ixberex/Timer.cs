using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Called with how many times the timer has fired, counting this call.
    /// </summary>
    public delegate void TimeCallback(int count);

    /// <summary>
    /// Frame-driven timers. Post2Scale counts scaled time, Post2Really unscaled time. A timer fires
    /// every delay seconds, repeat times in all (-1: until cancelled), at most once a frame.
    /// Ids start at 1; 0 means no timer.
    /// </summary>
    public class Timer : TMonoSingleton<Timer>
    {
        private class Item
        {
            public int id;
            public TimeCallback callback;
            public float delay;
            public float left;
            public int repeat;
            public int count;
            public bool really;
        }

        private List<Item> m_Items = new List<Item>();
        private int m_LastID;

        public int Post2Scale(TimeCallback callback, float delay, int repeat = 1)
        {
            return Post(callback, delay, repeat, false);
        }

        public int Post2Really(TimeCallback callback, float delay, int repeat = 1)
        {
            return Post(callback, delay, repeat, true);
        }

        public void Cancel(int id)
        {
            m_Items.RemoveAll(item => item.id == id);
        }

        private int Post(TimeCallback callback, float delay, int repeat, bool really)
        {
            m_Items.Add(new Item { id = ++m_LastID, callback = callback, delay = delay, left = delay, repeat = repeat, really = really });
            return m_LastID;
        }

        private void Update()
        {
            foreach (var item in m_Items.ToArray())
            {
                // A timer cancelled by an earlier callback this frame is skipped.
                if (!m_Items.Contains(item))
                {
                    continue;
                }
                item.left -= item.really ? Time.unscaledDeltaTime : Time.deltaTime;
                if (item.left > 0)
                {
                    continue;
                }
                item.left += item.delay;
                if (++item.count == item.repeat)
                {
                    m_Items.Remove(item);
                }
                item.callback(item.count);
            }
        }
    }
}
