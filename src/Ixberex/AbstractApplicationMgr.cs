using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// App bootstrap: Start runs InitThirdLibConfig, InitAppEnvironment and StartGame in order.
    /// Pause and focus changes are sent as EngineEventIDs with the boxed bool as args[0].
    /// </summary>
    public abstract class AbstractApplicationMgr<T> : TMonoSingleton<T> where T : MonoBehaviour
    {
        protected virtual void Start()
        {
            InitThirdLibConfig();
            InitAppEnvironment();
            StartGame();
        }

        protected virtual void InitThirdLibConfig()
        {
        }

        protected virtual void InitAppEnvironment()
        {
        }

        protected virtual void StartGame()
        {
        }

        protected virtual void OnApplicationPause(bool pauseStatus)
        {
            TSingleton<EventSystem>.S.Send(EngineEventID.OnApplicationPauseChange, pauseStatus);
        }

        protected virtual void OnApplicationFocus(bool hasFocus)
        {
            TSingleton<EventSystem>.S.Send(EngineEventID.OnApplicationFocusChange, hasFocus);
        }
    }
}
