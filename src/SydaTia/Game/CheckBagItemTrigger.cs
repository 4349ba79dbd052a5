/*
 * Reports to a listener whether a bought item is in the bag, checking again each time an item
 * purchase succeeds. Start stores the listener and subscribes to the purchase event, and Stop
 * clears the listener and unsubscribes, so Start must come before any event arrives.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class CheckBagItemTrigger : ITrigger
    {
        private bool m_IsReady;

        private System.Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.OnBuyItemSuccess, OnEventListener);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.OnBuyItemSuccess, OnEventListener);
        }

        /// <summary>
        /// Computed from the item data on every read rather than cached, so it always reflects the
        /// current bag.
        /// </summary>
        public bool isReady
        {
            get
            {
                return DataClassHandler<ItemDB>.data.CheckHasBuyItem();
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
