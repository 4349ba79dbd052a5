/*
 * Reports to a listener whether the frog's current event is in the Traveling state, checking again
 * whenever the frog state changes. Start stores the listener and subscribes to the event, and Stop
 * clears the listener and unsubscribes.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class FrogLevelHomeTrigger : ITrigger
    {
        private bool m_IsReady;

        private System.Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.OnFrogStateChange, OnEventListener);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.OnFrogStateChange, OnEventListener);
        }

        public bool isReady
        {
            get
            {
                // Returns false when there is no frog or the frog has no current time event. This
                // way the FrogInfo lookup below runs only when such an event exists. The guard
                // reads the frog from GameplayMgr, while the state itself comes from FrogInfo
                // data.
                if (TSingleton<GameplayMgr>.S.frog == null ||
                    TSingleton<GameplayMgr>.S.frog.GetCurrentTimeEvent() == null)
                {
                    return false;
                }
                return DataClassHandler<FrogInfo>.data.GetCurrentEvent().GetFrogState() == FrogState.Traveling;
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
