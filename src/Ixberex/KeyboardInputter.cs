/*
 * Keeps a list of key monitors and, on each LateUpdate, polls UnityEngine.Input for every
 * monitor's key and calls its non-null callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// IInputter over UnityEngine.Input.
    /// </summary>
    public class KeyboardInputter : IInputter
    {
        private class KeyCodeMonitor
        {
            public KeyCode code;
            public Action onDown;
            public Action onUp;
            public Action onPress;
        }

        private readonly List<KeyCodeMonitor> m_Monitors = new List<KeyCodeMonitor>();

        /// <summary>
        /// The three checks are independent: on the frame a key goes down, GetKey is also true, so
        /// onDown and then onPress both run.
        /// </summary>
        public void LateUpdate()
        {
            foreach (var monitor in m_Monitors)
            {
                if (monitor.onDown != null && Input.GetKeyDown(monitor.code))
                {
                    monitor.onDown();
                }
                if (monitor.onUp != null && Input.GetKeyUp(monitor.code))
                {
                    monitor.onUp();
                }
                if (monitor.onPress != null && Input.GetKey(monitor.code))
                {
                    monitor.onPress();
                }
            }
        }

        /// <summary>
        /// Registering a key twice adds a second monitor; both then run, in register order.
        /// </summary>
        public void RegisterKeyCodeMonitor(KeyCode code, Action onDown, Action onUp, Action onPress)
        {
            m_Monitors.Add(new KeyCodeMonitor { code = code, onDown = onDown, onUp = onUp, onPress = onPress });
        }
    }
}
