using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Watches the back key (Escape): the open panels get it first, topmost first, and when none
    /// processes or blocks it, the default process listener runs; a second such press within
    /// QUIT_INTERVAL seconds quits the application.
    /// </summary>
    public class KeyCodeTracker
    {
        private const float QUIT_INTERVAL = 2f;

        private Action m_DefaultProcessListener;
        private float m_LastDefaultTime = -QUIT_INTERVAL;

        public void SetDefaultProcessListener(Action listener)
        {
            m_DefaultProcessListener = listener;
        }

        public void LateUpdate()
        {
            if (!Input.GetKeyDown(KeyCode.Escape) || TMonoSingleton<UIMgr>.S.OnBackKeyDown())
            {
                return;
            }
            if (Time.realtimeSinceStartup - m_LastDefaultTime < QUIT_INTERVAL)
            {
                Application.Quit();
                return;
            }
            m_LastDefaultTime = Time.realtimeSinceStartup;
            if (m_DefaultProcessListener != null)
            {
                m_DefaultProcessListener();
            }
        }
    }
}
