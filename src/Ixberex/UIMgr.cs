using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Opens and closes the panels registered in UIDataTable. A panel's view is loaded from
    /// Resources and placed under uiRoot.panelRoot; its root object holds the panel component.
    /// </summary>
    public class UIMgr : TMonoSingleton<UIMgr>
    {
        /// <summary>
        /// Sort indexes a registered sort layer spans; within a layer the panel opened last is on
        /// top.
        /// </summary>
        private const int LAYER_SIZE = 10000000;

        private readonly List<AbstractPanel> m_Panels = new List<AbstractPanel>();
        private UIRoot m_UIRoot;
        private int m_PanelCount;
        private int m_OpenCount;

        public UIRoot uiRoot
        {
            get
            {
                if (m_UIRoot == null)
                {
                    m_UIRoot = new GameObject("UIRoot").AddComponent<UIRoot>();
                    m_UIRoot.transform.SetParent(transform, false);
                }
                return m_UIRoot;
            }
        }

        /// <summary>
        /// The open panels, bottom first.
        /// </summary>
        public IReadOnlyList<AbstractPanel> openPanels
        {
            get { return m_Panels; }
        }

        /// <summary>
        /// Opens the panel and brings it to the front. A new panel gets OnUIInit, OnOpen, then
        /// OnPanelOpen(args); a panel already open (one instance per id) gets only
        /// OnPanelOpen(args). Returns null when the id has no view.
        /// </summary>
        public AbstractPanel OpenPanel<T>(T uiID, params object[] args)
        {
            int id = Convert.ToInt32(uiID);
            var data = UIDataTable.GetData(id);
            if (data == null)
            {
                Log.e("UIMgr: {0} is not registered.", uiID);
                return null;
            }
            var panelData = data as PanelData;
            var panel = panelData == null || panelData.isSingleton ? FindPanel(id) : null;
            bool isNew = panel == null;
            if (isNew)
            {
                var prefab = Resources.Load<GameObject>(data.resPath);
                if (prefab == null)
                {
                    Log.e("UIMgr: no view at {0}.", data.path);
                    return null;
                }
                panel = Instantiate(prefab, uiRoot.panelRoot).GetComponent<AbstractPanel>();
                panel.uiID = id;
                panel.panelID = ++m_PanelCount;
                m_Panels.Add(panel);
            }
            panel.defaultSortIndex = (panelData == null ? 0 : panelData.sortLayer) * LAYER_SIZE + ++m_OpenCount;
            m_Panels.Sort((a, b) => a.sortIndex.CompareTo(b.sortIndex));
            for (int i = 0; i < m_Panels.Count; i++)
            {
                m_Panels[i].transform.SetSiblingIndex(i);
            }
            panel.Open(isNew, args);
            return panel;
        }

        /// <summary>
        /// Same as OpenPanel: a panel that must stay above the others says so by its sortIndex.
        /// </summary>
        public AbstractPanel OpenTopPanel<T>(T uiID, params object[] args)
        {
            return OpenPanel(uiID, args);
        }

        /// <summary>
        /// The open panel with this id, or null.
        /// </summary>
        public AbstractPanel FindPanel<T>(T uiID)
        {
            int id = Convert.ToInt32(uiID);
            return m_Panels.Find(p => p.uiID == id);
        }

        /// <summary>
        /// Runs OnClose, drops the panel's events, closes its depend panels that no other open
        /// panel depends on, and destroys the panel. Closing a closed panel does nothing.
        /// </summary>
        public void ClosePanel(AbstractPanel panel)
        {
            if (!m_Panels.Remove(panel))
            {
                return;
            }
            panel.Close();
            foreach (var depend in panel.dependPanels)
            {
                if (!m_Panels.Exists(p => p.dependPanels.Contains(depend)))
                {
                    ClosePanel(depend);
                }
            }
            panel.gameObject.SetActive(false);
            Destroy(panel.gameObject);
        }

        /// <summary>
        /// Closes every open panel for which filter(panelID, uiID) is true.
        /// </summary>
        public void DestroyAllPanel(Func<int, int, bool> filter)
        {
            foreach (var panel in m_Panels.ToArray())
            {
                if (filter(panel.panelID, panel.uiID))
                {
                    ClosePanel(panel);
                }
            }
        }

        /// <summary>
        /// Offers the back key to the open panels, topmost first, until one blocks it. Returns
        /// true when a panel processed or blocked it.
        /// </summary>
        public bool OnBackKeyDown()
        {
            bool isProcessed = false;
            var panels = m_Panels.ToArray();
            for (int i = panels.Length - 1; i >= 0; i--)
            {
                if (!m_Panels.Contains(panels[i]))
                {
                    continue;
                }
                // The values are flags: BLOCK 1, PROCESS 2, PROCESS_AND_BLOCK both.
                int result = (int)panels[i].OnBackKeyDown();
                isProcessed |= (result & (int)BackKeyCodeResult.PROCESS) != 0;
                if ((result & (int)BackKeyCodeResult.BLOCK) != 0)
                {
                    return true;
                }
            }
            return isProcessed;
        }
    }
}
