using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of every panel; UIMgr opens and closes it. A new panel gets OnUIInit, OnOpen, then
    /// OnPanelOpen(args); opening it again while open gets OnPanelOpen(args) only; closing gets
    /// OnClose, then the panel is destroyed.
    /// </summary>
    public abstract class AbstractPanel : MonoBehaviour
    {
        private readonly List<Action> m_UnRegisters = new List<Action>();
        internal readonly List<AbstractPanel> dependPanels = new List<AbstractPanel>();
        internal int defaultSortIndex;

        /// <summary>
        /// The id it was opened with (the int value of its UIID, EngineUI or SDKUI).
        /// </summary>
        public int uiID { get; internal set; }

        /// <summary>
        /// Unique per opened panel.
        /// </summary>
        public int panelID { get; internal set; }

        /// <summary>
        /// Panels are ordered by it, the highest on top. By default the registered sort layer,
        /// then the order of opening.
        /// </summary>
        public virtual int sortIndex
        {
            get { return defaultSortIndex; }
        }

        internal void Open(bool isNew, object[] args)
        {
            if (isNew)
            {
                OnUIInit();
                OnOpen();
            }
            OnPanelOpen(args);
        }

        internal void Close()
        {
            OnClose();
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

        /// <summary>
        /// args is the array given to OpenPanel, unchanged.
        /// </summary>
        protected virtual void OnPanelOpen(params object[] args)
        {
        }

        protected virtual void OnClose()
        {
        }

        /// <summary>
        /// NONE by default: the key goes on to the panels below, and when none takes it, to the
        /// default back key handler.
        /// </summary>
        public virtual BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.NONE;
        }

        public void CloseSelfPanel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanel(this);
        }

        /// <summary>
        /// Registers with the EventSystem until this panel closes.
        /// </summary>
        protected void RegisterEvent<T>(T key, OnEvent fun)
        {
            TSingleton<EventSystem>.S.Register(key, fun);
            m_UnRegisters.Add(() => TSingleton<EventSystem>.S.UnRegister(key, fun));
        }

        /// <summary>
        /// Opens a panel that closes with this one, unless another open panel depends on it too.
        /// </summary>
        protected void OpenDependPanel<T>(T uiID, params object[] args)
        {
            var panel = TMonoSingleton<UIMgr>.S.OpenPanel(uiID, args);
            if (panel != null && !dependPanels.Contains(panel))
            {
                dependPanels.Add(panel);
            }
        }

        /// <summary>
        /// A sprite by name, from this panel's atlas or with global from the shared one. Art does
        /// not ship, so both are found by name in Resources.
        /// </summary>
        public Sprite FindSprite(string spriteName, bool global = false)
        {
            return Resources.Load<Sprite>(spriteName);
        }
    }
}
