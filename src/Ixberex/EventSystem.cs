using System;
using System.Collections.Generic;

namespace Ixberex
{
    public delegate void OnEvent(int key, params object[] param);

    /// <summary>
    /// Events raised by the framework. EventSystem keys every enum by its int value, so these start
    /// at 100000, clear of the game's EventID (from 0) and SDKEventID (from 200000).
    /// </summary>
    public enum EngineEventID
    {
        OnApplicationFocusChange = 100000,
        OnApplicationPauseChange,
        OnAchievementFinish,
        OnAchievementComplate,
    }

    /// <summary>
    /// Event bus keyed by the int value of the key, so (int)EventID.X and EventID.X reach the same
    /// handlers. Send calls the handlers at once, in register order, with the int key; handlers
    /// may register or unregister while it runs.
    /// </summary>
    public class EventSystem
    {
        private Dictionary<int, List<OnEvent>> m_Handlers = new Dictionary<int, List<OnEvent>>();

        public void Register<T>(T key, OnEvent fun)
        {
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(ToKey(key), out list))
            {
                list = new List<OnEvent>();
                m_Handlers.Add(ToKey(key), list);
            }
            if (!list.Contains(fun))
            {
                list.Add(fun);
            }
        }

        public void UnRegister<T>(T key, OnEvent fun)
        {
            List<OnEvent> list;
            if (m_Handlers.TryGetValue(ToKey(key), out list))
            {
                list.Remove(fun);
            }
        }

        public void Send<T>(T key, params object[] param)
        {
            List<OnEvent> list;
            int k = ToKey(key);
            if (m_Handlers.TryGetValue(k, out list))
            {
                foreach (var fun in list.ToArray())
                {
                    fun(k, param);
                }
            }
        }

        private static int ToKey<T>(T key)
        {
            return Convert.ToInt32(key);
        }
    }
}
