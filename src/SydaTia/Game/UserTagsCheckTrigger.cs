/*
 * Trigger whose readiness is true once the frog has traveled at least once, read fresh from
 * FrogInfo on each access. Start and Stop only store and clear the listener, without subscribing
 * to any event.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class UserTagsCheckTrigger : ITrigger
    {
        private bool m_IsReady;

        private System.Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
        }

        public void Stop()
        {
            m_Listener = null;
        }

        public bool isReady
        {
            get
            {
                return DataClassHandler<FrogInfo>.data.GetTravelTimes() > 0;
            }
        }

        private void OnEventListener(int key, params object[] args)
        {
            if (isReady)
            {
                m_Listener(true, this);
            }
            else
            {
                m_Listener(false, this);
            }
        }
    }
}
