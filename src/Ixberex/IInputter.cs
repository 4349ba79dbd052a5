using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Watches keys; LateUpdate runs once a frame.
    /// </summary>
    public interface IInputter
    {
        void LateUpdate();

        /// <summary>
        /// onDown on the frame the key goes down, onUp on the frame it goes up, onPress on every
        /// frame it is held. Any of them may be null.
        /// </summary>
        void RegisterKeyCodeMonitor(KeyCode code, Action onDown, Action onUp, Action onPress);
    }
}
