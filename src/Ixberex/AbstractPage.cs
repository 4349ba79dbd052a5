using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A page placed inside a panel's view. It runs with its object: OnUIInit on Awake, OnOpen
    /// then OnParamUpdate each time it is enabled (with the panel, or when shown), and its events
    /// are dropped when it is disabled (the panel closes, or it is hidden).
    /// </summary>
    public abstract class AbstractPage : MonoBehaviour
    {
        private readonly List<Action> m_UnRegisters = new List<Action>();

        protected void Awake()
        {
            OnUIInit();
        }

        protected void OnEnable()
        {
            OnOpen();
            OnParamUpdate();
        }

        protected void OnDisable()
        {
            foreach (var unRegister in m_UnRegisters)
            {
                unRegister();
            }
            m_UnRegisters.Clear();
        }

        protected virtual void OnUIInit()
        {
        }

        protected virtual void OnOpen()
        {
        }

        protected virtual void OnParamUpdate()
        {
        }

        /// <summary>
        /// Registers with the EventSystem until this page is disabled.
        /// </summary>
        protected void RegisterEvent<T>(T key, OnEvent fun)
        {
            TSingleton<EventSystem>.S.Register(key, fun);
            m_UnRegisters.Add(() => TSingleton<EventSystem>.S.UnRegister(key, fun));
        }

        /// <summary>
        /// Closes the panel this page is in.
        /// </summary>
        public void CloseSelfPanel()
        {
            GetComponentInParent<AbstractPanel>().CloseSelfPanel();
        }
    }
}
