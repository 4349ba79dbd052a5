using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Watches the back key (Escape): the open panels get it first, topmost first, and when none
    /// processes or blocks it, the default process listener runs.
    /// </summary>
    public class KeyCodeTracker
    {
        private Action m_DefaultProcessListener;

        public void SetDefaultProcessListener(Action listener)
        {
            m_DefaultProcessListener = listener;
        }

        public void LateUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && !TMonoSingleton<UIMgr>.S.OnBackKeyDown() && m_DefaultProcessListener != null)
            {
                m_DefaultProcessListener();
            }
        }
    }
}
